// Stand-in for the platform's mark of a built-in settings layer: the shell creates the class, and the settings store reads its values as defaults.
using System;
using JetBrains.Annotations;
using JetBrains.Application.Parts;

namespace JetBrains.Application.Settings
{
  public sealed class DefaultSettingsAttribute : ShellPartAttribute
  {
    public DefaultSettingsAttribute([NotNull] Type settingsKey) { SettingsKey = settingsKey; }

    [NotNull] public Type SettingsKey { get; }
  }
}
