// Stand-in for the platform's UI-automation providers of its WPF controls; the stand-in has no controls to provide for.
namespace JetBrains.UI.Avalon.Controls.Automation
{
  public static class AutomationProviders
  {
    public static void Initialize() { }
  }
}
