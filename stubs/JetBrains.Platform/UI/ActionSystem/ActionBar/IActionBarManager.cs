// Stand-in for the platform's manager of menus and toolbars built from action groups.
using System;
using System.Windows;
using JetBrains.Annotations;
using JetBrains.Application.DataContext;
using JetBrains.Threading;
using JetBrains.Application.UI.Actions.ActionManager;
using JetBrains.DataFlow;
using JetBrains.UI.ActionsRevised.Loader;

namespace JetBrains.UI.ActionSystem.ActionBar
{
  public interface IActionBarManager
  {
    [NotNull] IActionManager ActionManager { get; }

    /// <summary>Shows the group's actions as a popup menu at the screen point; they run in the data context that the function gives.</summary>
    void ShowPopupMenu([NotNull] Lifetime lifetime, [NotNull] IThreading threading, [NotNull] IActionGroupDef group, [NotNull] Func<IDataContext> context, Point screenPoint);
  }
}
