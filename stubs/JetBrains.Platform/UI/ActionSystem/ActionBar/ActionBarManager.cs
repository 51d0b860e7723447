// Stand-in for the platform's manager of menus and toolbars: plain WPF menus, context menus and toolbars of a group's
// children, each item running its action through the action manager.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.DataContext;
using JetBrains.Threading;
using JetBrains.Application.UI.Actions.ActionManager;
using JetBrains.DataFlow;
using JetBrains.UI.ActionsRevised.Loader;
using ActionSeparator = JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu.Separator;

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
      ActionBarItems.AddMenuItems(this, menu.Items, (ActionDef) group, context);
      lifetime.AddBracket(() => menu.IsOpen = true, () => menu.IsOpen = false);
    }
  }

  /// <summary>The items of menus and toolbars; apart from the manager, whose members are then typed on no more than it needs.</summary>
  internal static class ActionBarItems
  {
    /// <summary>A context menu at the mouse, an item a text, the one chosen running its action.</summary>
    internal static void ShowAtMouse([NotNull] IEnumerable<KeyValuePair<string, Action>> items)
    {
      var menu = new ContextMenu { Placement = PlacementMode.MousePoint };
      foreach (var item in items)
      {
        var menuItem = new MenuItem { Header = item.Key };
        var run = item.Value;
        menuItem.Click += (sender, args) => run();
        menu.Items.Add(menuItem);
      }
      menu.IsOpen = true;
    }

    /// <summary>The group's children as menu items: separators, a nested group as a submenu, an action as an item that runs it in the context given.</summary>
    internal static void AddMenuItems([NotNull] IActionBarManager manager, [NotNull] ItemCollection items, [NotNull] ActionDef group, [NotNull] Func<IDataContext> context)
    {
      foreach (var def in group.Children)
        items.Add(def.ActionType == typeof(ActionSeparator) ? new Separator() : (object) CreateMenuItem(manager, def, context));
    }

    private static MenuItem CreateMenuItem(IActionBarManager manager, ActionDef def, Func<IDataContext> context)
    {
      var item = new MenuItem { Header = Caption(def) };
      if (def.Children.Count > 0) AddMenuItems(manager, item.Items, def, context);
      else item.Click += (sender, args) => Execute(manager, def, context);
      return item;
    }

    /// <summary>The group's children as toolbar items: separators, a nested group as a drop-down menu, an action as a button that runs it in the context given.</summary>
    internal static void AddToolBarItems([NotNull] IActionBarManager manager, [NotNull] ToolBar toolBar, [NotNull] string groupId, [NotNull] Func<IDataContext> context)
    {
      var group = (ActionDef) manager.ActionManager.Defs.GetActionDefById(groupId);
      foreach (var def in group.Children)
      {
        if (def.ActionType == typeof(ActionSeparator)) toolBar.Items.Add(new Separator());
        else if (def.Children.Count > 0) toolBar.Items.Add(new Menu { Items = { CreateMenuItem(manager, def, context) } });
        else
        {
          var button = new Button { Content = Caption(def), ToolTip = def.ActionId };
          button.Click += (sender, args) => Execute(manager, def, context);
          toolBar.Items.Add(button);
        }
      }
    }

    /// <summary>The item's text with its access key marked for WPF, or its id where it has no text.</summary>
    private static string Caption(ActionDef def) => def.Text.Length == 0 ? def.ActionId : def.Text.Replace("_", "__").Replace("&", "_");

    private static void Execute(IActionBarManager manager, ActionDef def, Func<IDataContext> context)
      => ((ActionManager) manager.ActionManager).ExecuteActionIfAvailable(def, context());
  }
}
