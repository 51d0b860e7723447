// Stand-in for Actipro's theme names.
namespace ActiproSoftware.Windows.Themes
{
  public enum ThemeName { Generic, MetroDark, MetroLight }
}
