/*
 * Wraps an assembly explorer panel built for a given descriptor. The constructor creates the
 * panel, keeps it only as its tree actions, and exposes the panel's hosting control. Callers
 * navigate by focusing tree nodes through those actions.
 */
using JetBrains.ActionManagement;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.CommonControls;
using JetBrains.DataFlow;
using JetBrains.DotPeek.AssemblyExplorer.Content;
using JetBrains.IDE.TreeBrowser;
using JetBrains.ReSharper.Features.Common.TreePsiBrowser;
using JetBrains.TreeModels;
using JetBrains.UI.CrossFramework;
using JetBrains.Application.Threading;
using JetBrains.Application.UI.Actions.ActionManager;
using JetBrains.UI.ActionSystem.ActionBar;
using System.Windows.Forms;

namespace JetBrains.DotPeek.AssemblyExplorer
{
  public class AssemblyExplorer
  {
    /// <summary>
    /// Set once in the constructor; it is the same object whose control is exposed through Control.
    /// </summary>
    private readonly ITreePanelActions myPanel;

    public AssemblyExplorer([NotNull] Lifetime lifetime, [NotNull] IShellLocks shellLocks,
      [NotNull] AssemblyExplorerDescriptor assemblyExplorerDescriptor, IActionBarManager actionBar,
      IActionManager actionManager)
    {
      Descriptor = assemblyExplorerDescriptor;
      // The panel is stored through its tree actions, so that this type loads where the panel's UI
      // framework is missing.
      var panel = new AssemblyExplorerPanel(lifetime, assemblyExplorerDescriptor, actionBar, shellLocks, actionManager);
      myPanel = panel;
      Control = panel.Control;
    }

    public AssemblyExplorerDescriptor Descriptor { get; private set; }

    public ITreePanelActions Actions
    {
      get
      {
        return myPanel;
      }
    }

    public EitherControl Control { get; private set; }

    /// <summary>
    /// The panel moves the tree's focus onto the given node.
    /// </summary>
    public void NavigateToTreeModelNode(TreeModelNode node)
    {
      Actions.FocusOn(node);
    }
  }
}
