// Stand-in for the platform's manager of menus and toolbars: a popup menu is a WPF context menu of the group's actions.
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using JetBrains.Application;
using JetBrains.Application.DataContext;
using JetBrains.Threading;
using JetBrains.Application.UI.Actions.ActionManager;
using JetBrains.DataFlow;
using JetBrains.UI.ActionsRevised.Loader;

namespace JetBrains.UI.ActionSystem.ActionBar
{
  [ShellComponent]
  public class ActionBarManager : IActionBarManager
  {
    public ActionBarManager(IActionManager actionManager) { ActionManager = actionManager; }

    public IActionManager ActionManager { get; }

    public void ShowPopupMenu(Lifetime lifetime, IThreading threading, IActionGroupDef group, Func<IDataContext> context, Point screenPoint)
    {
      var menu = new ContextMenu { Placement = PlacementMode.AbsolutePoint, HorizontalOffset = screenPoint.X, VerticalOffset = screenPoint.Y };
      foreach (var def in ((ActionDef) group).Children.Where(d => d.IsExecutable))
      {
        var item = new MenuItem { Header = def.Text };
        item.Click += (sender, args) => ((ActionManager) ActionManager).ExecuteActionIfAvailable(def, context());
        menu.Items.Add(item);
      }
      lifetime.AddBracket(() => menu.IsOpen = true, () => menu.IsOpen = false);
    }
  }
}
