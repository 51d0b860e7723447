/*
 * Lets files be dropped onto the main WPF window and passes them to the assembly explorer.
 * Whenever the window value is present, the constructor turns on AllowDrop and subscribes the drag
 * handlers for that window's lifetime, removing them when it ends. DragOver shows a copy cursor
 * only when GetFiles returns a non-null result, and Drop queues AddItemsByPath with the same
 * files.
 */
using JetBrains.Application.Threading;
using JetBrains.DataFlow;
using JetBrains.Lifetimes;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer;
using JetBrains.UI.StdApplicationUI;
using JetBrains.Util;
using System.Windows;

namespace JetBrains.DotPeek.Application
{
  [SolutionComponent]
  public partial class DotPeekNodesDrop
  {
    private readonly Lifetime myLifetime;
    private readonly IAssemblyExplorerManager myAssemblyExplorer;
    private readonly IShellLocks myShellLocks;

    public DotPeekNodesDrop(Lifetime lifetime, IAssemblyExplorerManager assemblyExplorer, IWpfMainWindow mainWindow, IShellLocks shellLocks)
    {
      myLifetime = lifetime;
      myAssemblyExplorer = assemblyExplorer;
      myShellLocks = shellLocks;
      mainWindow.MainWpfWindow.ForEachValue_NotNull(lifetime, (lt, window) =>
      {
        window.AllowDrop = true;
        lt.AddBracket(() =>
        {
          window.Drop += OnDrop;
          window.DragOver += OnDragOver;
        }, () =>
        {
          window.Drop -= OnDrop;
          window.DragOver -= OnDragOver;
        });
      });
    }

    private void OnDragOver(object sender, DragEventArgs args)
    {
      var files = GetFiles(args);
      args.Effects = files == null ? DragDropEffects.None : DragDropEffects.Copy;
      args.Handled = true;
    }

    private void OnDrop(object sender, DragEventArgs e)
    {
      var files = GetFiles(e);
      // The add runs later under a read lock tied to myLifetime, so it is not run if the
      // component's lifetime ends first.
      myShellLocks.QueueReadLock(myLifetime, "AddNodesFromDrop", () => myAssemblyExplorer.AddItemsByPath(files));
    }
  }
}
