using System;
using System.Windows.Controls;
using System.Windows.Input;
using JetBrains.Application.DataContext;
using JetBrains.Application.Threading;
using JetBrains.DataFlow;
using JetBrains.ReSharper.Resources.Shell;
using JetBrains.Threading;
using JetBrains.UI.ActionSystem.ActionBar;
using JetBrains.UI.Avalon.DataContext;
using JetBrains.UI.WindowManagement;

namespace JetBrains.IDE.TreeBrowser
{
  public abstract partial class MyTreeModelBrowserPanelImpl
  {
    /// <summary>
    /// The control hosts the tree, which is built when the control is first loaded; until then the descriptor's
    /// updates are dropped.
    /// </summary>
    protected MyTreeModelBrowserPanelImpl(Lifetime lifetime, TreeModelBrowserDescriptorBase descriptor)
    {
      myLifetime = lifetime;
      myDescriptor = descriptor;
      mySolution = descriptor.Solution;
      myShellLocks = Shell.Instance.GetComponent<IShellLocks>();
      myActionBarManager = Shell.Instance.GetComponent<IActionBarManager>();
      myIsPreviewVisible = new Property<bool>("MyTreeModelBrowserPanelImpl.IsPreviewVisible", false);
      myOuterFrame = new Property<WindowFrame>("MyTreeModelBrowserPanelImpl.OuterFrame");
      myPreviewFrame = new WindowFrame(myShellLocks);
      myOuterFrame.ForEachValue_NotNull(lifetime, BindPreviewFrame);
      mySynchronizePreview = new GroupingEvent(lifetime, "MyTreeModelBrowserPanelImpl.SynchronizePreview", myShellLocks, KeyboardDelay, SynchronizePreview);

      myHostingControl = new Decorator();
      myHostingEitherControl = myHostingControl;
      myHostingControl.Loaded += (sender, args) => OnLoading();
      // While the focus is in the panel, the context of an action holds the data that the panel gives (its selection).
      var rules = this as IDataRuleProvider;
      if (rules != null)
        myHostingControl.AddHandler(GetDataRulesEventArgs.GetDataRulesEvent, new GetDataRulesEventArgs.GetDataRulesEventHandler((sender, args) => args.DataRules.AddRange(rules.GetDataRules())));

      AdviseDescriptorUpdates();
      lifetime.AddAction(UnadviseDescriptorUpdates);
    }

    /// <summary>
    /// Shows the descriptor's context menu group at the mouse, running its actions in the context of the active control.
    /// </summary>
    protected void OnContextMenuRequested(object sender, EventArgs e)
    {
      var group = string.IsNullOrEmpty(myDescriptor.ContextMenuID) ? null : myActionBarManager.ActionManager.Defs.TryGetActionDefById(myDescriptor.ContextMenuID);
      if (group == null)
        return;

      var actionManager = myActionBarManager.ActionManager;
      var menuLifetime = Lifetimes.Define(myLifetime, "MyTreeModelBrowserPanelImpl.ContextMenu");
      myActionBarManager.ShowPopupMenu(menuLifetime.Lifetime, myShellLocks, group, () => actionManager.DataContexts.CreateOnActiveControl(menuLifetime.Lifetime),
        myHostingControl.PointToScreen(Mouse.GetPosition(myHostingControl)));
    }

    /// <summary>
    /// The preview follows the focused node once the keyboard has been still for a moment.
    /// </summary>
    private void QueueSynchronizePreview()
    {
      if (PreviewVisible)
        mySynchronizePreview.FireIncoming();
    }
  }
}
