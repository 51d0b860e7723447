// Stand-in for the platform's assembly name: name, version, culture and public key token over System.Reflection.AssemblyName.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using JetBrains.Annotations;

namespace JetBrains.Metadata.Utils
{
  public class AssemblyNameInfo : IEquatable<AssemblyNameInfo>
  {
    private readonly AssemblyName myName;

    private AssemblyNameInfo([NotNull] AssemblyName name) { myName = name; }

    [NotNull] public static AssemblyNameInfo Create([NotNull] AssemblyName name) => new AssemblyNameInfo(name);

    /// <summary>The name with no parts.</summary>
    [NotNull] public static readonly AssemblyNameInfo Empty = new AssemblyNameInfo(new AssemblyName());

    [NotNull] public static AssemblyNameInfo Parse([NotNull] string fullName) => new AssemblyNameInfo(new AssemblyName(fullName));

    [CanBeNull]
    public static AssemblyNameInfo TryParse([CanBeNull] string fullName)
    {
      if (string.IsNullOrWhiteSpace(fullName)) return null;
      try { return Parse(fullName); }
      catch (Exception) { return null; }
    }

    [NotNull] public string Name => myName.Name;

    [CanBeNull] public Version Version => myName.Version;

    [NotNull] public string Culture => string.IsNullOrEmpty(myName.CultureName) ? "neutral" : myName.CultureName;

    [CanBeNull] public byte[] PublicKeyToken => myName.GetPublicKeyToken();

    [NotNull] public string PublicKeyTokenString => PublicKeyToken == null || PublicKeyToken.Length == 0 ? "null" : string.Concat(PublicKeyToken.Select(b => b.ToString("x2")));

    [NotNull] public string FullName => myName.FullName;

    [NotNull] public AssemblyName ToAssemblyName() => (AssemblyName) myName.Clone();

    public bool Equals(AssemblyNameInfo other) => other != null && string.Equals(FullName, other.FullName, StringComparison.OrdinalIgnoreCase);

    public override bool Equals(object obj) => Equals(obj as AssemblyNameInfo);

    public override int GetHashCode() => StringComparer.OrdinalIgnoreCase.GetHashCode(FullName);

    public override string ToString() => FullName;
  }

  public static class AssemblyNameInfoEx
  {
    /// <summary>The name a full assembly name stands for; null for text that is none.</summary>
    [CanBeNull] public static AssemblyNameInfo ParseAssemblyName([CanBeNull] this string fullName) => AssemblyNameInfo.TryParse(fullName);

    /// <summary>
    /// The candidate that the name chooses: among those that the comparer (by default: the same name, culture and public key token) matches,
    /// the same version, else the lowest higher one, else the highest; index -1 when none matches.
    /// </summary>
    [CanBeNull]
    public static AssemblyNameInfo ChooseAssemblyName([NotNull] this AssemblyNameInfo name, [NotNull] IList<AssemblyNameInfo> candidates, out int index,
      [CanBeNull] Func<AssemblyNameInfo, AssemblyNameInfo, bool> comparer = null)
    {
      comparer = comparer ?? ((a, b) => string.Equals(a.Name, b.Name, StringComparison.OrdinalIgnoreCase)
                                        && string.Equals(a.Culture, b.Culture, StringComparison.OrdinalIgnoreCase) && a.PublicKeyTokenString == b.PublicKeyTokenString);
      var wanted = name.Version ?? new Version(0, 0);
      var matches = candidates.Select((c, i) => new { c, i }).Where(x => x.c != null && comparer(name, x.c)).ToList();
      var chosen = matches.FirstOrDefault(x => x.c.Version == wanted)
                   ?? matches.Where(x => x.c.Version > wanted).OrderBy(x => x.c.Version).FirstOrDefault()
                   ?? matches.OrderByDescending(x => x.c.Version).FirstOrDefault();
      index = chosen?.i ?? -1;
      return chosen?.c;
    }
  }
}
