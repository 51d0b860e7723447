// Stand-in for the platform's assembly name: name, version, culture and public key token over System.Reflection.AssemblyName.
using System;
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
}
