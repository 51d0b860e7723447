// Stand-in for the platform's folder substitution of source paths: a folder that symbol files name and the folder that replaces it,
// kept in the indexed settings entry given (the folder is the index, the folder that replaces it the value).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using JetBrains.Annotations;
using JetBrains.Application.Settings;

namespace JetBrains.ReSharper.Feature.Services.ExternalSources.Pdb
{
  public class FolderSubstitution
  {
    public FolderSubstitution([NotNull] string folder, [NotNull] string replacement)
    {
      Folder = folder;
      Replacement = replacement;
    }

    [NotNull] public string Folder { get; }
    [NotNull] public string Replacement { get; }

    [NotNull]
    public static IList<FolderSubstitution> FromSettings([NotNull] IContextBoundSettingsStore settings, [NotNull] SettingsIndexedEntry entry)
      => (settings.GetValue(Entry(entry)) ?? new Dictionary<string, string>()).Select(p => new FolderSubstitution(p.Key, p.Value)).ToList();

    public static void ToSettings([NotNull] IContextBoundSettingsStore settings, [NotNull] SettingsIndexedEntry entry, [NotNull] IList<FolderSubstitution> substitutions)
      => settings.SetValue(Entry(entry), (IDictionary<string, string>) substitutions.ToDictionary(s => s.Folder, s => s.Replacement));

    [NotNull]
    private static Expression<Func<PdbNavigationSettings, IDictionary<string, string>>> Entry([NotNull] SettingsIndexedEntry entry)
      => (Expression<Func<PdbNavigationSettings, IDictionary<string, string>>>) entry.Entry;

    /// <summary>The path with the folder of the first substitution that holds it replaced; the path itself where none does.</summary>
    [NotNull]
    public static string Apply([NotNull] IEnumerable<FolderSubstitution> substitutions, [NotNull] string path)
    {
      foreach (var substitution in substitutions)
      {
        var folder = substitution.Folder.Replace('\\', '/').TrimEnd('/') + "/";
        if (path.Replace('\\', '/').StartsWith(folder, StringComparison.OrdinalIgnoreCase))
          return substitution.Replacement.TrimEnd('/', '\\') + "/" + path.Substring(folder.Length);
      }
      return path;
    }
  }
}
