// Stand-in for the platform's status-bar shim: a view for each status-bar indicator, kept in step with the indicators.
using System.Linq;
using JetBrains.Annotations;
using JetBrains.Application.Interop.NativeHook;
using JetBrains.Application.StdApplicationUI.StatusBars;
using JetBrains.DataFlow;
using JetBrains.UI.PopupMenu;
using JetBrains.UI.PopupWindowManager;
using JetBrains.UI.Theming;

namespace JetBrains.UI.Avalon
{
  public static class AvalonStatusBarShim
  {
    public class IndicatorView
    {
      public IndicatorView([NotNull] JetStatusBarIndicator indicator) { Indicator = indicator; }

      [NotNull] public JetStatusBarIndicator Indicator { get; }

      public object Content => Indicator.Content.Value;
    }

    public static void ConvertIndicatorsIntoViewsLive([NotNull] Lifetime lifetime, [NotNull] IListEvents<JetStatusBarIndicator> indicators, [NotNull] IListEvents<IndicatorView> views,
      [NotNull] MainWindowPopupWindowContext popupContext, [NotNull] JetPopupMenus popupMenus, [NotNull] IWindowsHookManager hookManager, [NotNull] ITheming theming)
    {
      foreach (var indicator in indicators) views.Add(new IndicatorView(indicator));
      indicators.AddRemove.Advise(lifetime, args =>
      {
        if (args.IsAdding) views.Add(new IndicatorView(args.Value));
        else views.Remove(views.FirstOrDefault(view => view.Indicator == args.Value));
      });
    }
  }
}
