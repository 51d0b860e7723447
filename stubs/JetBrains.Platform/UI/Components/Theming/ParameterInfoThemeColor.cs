// Stand-in for the platform's colour keys of the parameter-info popup.
namespace JetBrains.UI.Components.Theming
{
  public enum ParameterInfoThemeColor
  {
    ParameterInfoInactiveBackground,
    ParameterInfoInactiveForeground,
    ParameterInfoActiveBackground,
    ParameterInfoActiveForeground,
    ParameterInfoSeparator,
    ParameterInfoDottedBlockForeground
  }
}
