namespace JetBrains.Standalone.Shell.Components.Theming
{
  /// <summary>
  /// The colours of the standalone shell's own surfaces that a theme sets.
  /// </summary>
  public enum StandaloneThemeColor
  {
    EnvironmentBackground,
    EnvironmentForeground,
    ToolWindowBackground
  }
}
