// Stand-in for the platform's folder substitution of source paths; the stand-in settings store keeps no indexed entries, so none are stored.
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.Application.Settings;

namespace JetBrains.ReSharper.Feature.Services.ExternalSources.Pdb
{
  public class FolderSubstitution
  {
    [NotNull]
    public static IList<FolderSubstitution> FromSettings([NotNull] IContextBoundSettingsStore settings, [NotNull] SettingsIndexedEntry entry) => new List<FolderSubstitution>();

    public static void ToSettings([NotNull] IContextBoundSettingsStore settings, [NotNull] SettingsIndexedEntry entry, [NotNull] IList<FolderSubstitution> substitutions) { }
  }
}
