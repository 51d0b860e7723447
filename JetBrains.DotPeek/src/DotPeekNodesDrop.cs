/*
 * Lets the user drag files onto the main WPF window and passes the dropped paths to the assembly
 * explorer. Drop and drag-over handlers are attached for each main window value and detached when
 * that window's lifetime ends. GetFiles turns drag data into paths; a null result means the drag
 * carries nothing usable.
 */
using System.Collections.Generic;
using System.Windows;
using JetBrains.Application.Threading;
using JetBrains.ProjectModel;
using JetBrains.DotPeek.AssemblyExplorer;
using JetBrains.UI.StdApplicationUI;
using JetBrains.Util;
using JetBrains.DataFlow;

namespace JetBrains.DotPeek
{
  [SolutionComponent]
  public partial class DotPeekNodesDrop
  {
    private readonly Lifetime myLifetime;
    private readonly IAssemblyExplorerManager myAssemblyExplorer;
    private readonly IShellLocks myShellLocks;

    public DotPeekNodesDrop(
      Lifetime lifetime,
      IAssemblyExplorerManager assemblyExplorer,
      IWpfMainWindow mainWindow,
      IShellLocks shellLocks)
    {
      myLifetime = lifetime;
      myAssemblyExplorer = assemblyExplorer;
      myShellLocks = shellLocks;

      mainWindow.MainWpfWindow.ForEachValue_NotNull(
        lifetime,
        (lt, window) =>
          {
            window.AllowDrop = true;
            // The bracket subscribes now and unsubscribes when the window's lifetime ends, so a
            // replaced window does not keep the handlers.
            lt.AddBracket(
              () =>
                {
                  window.Drop += OnDrop;
                  window.DragOver += OnDragOver;
                },
              () =>
                {
                  window.Drop -= OnDrop;
                  window.DragOver -= OnDragOver;
                }
              );
          });
    }

    private void OnDragOver(object sender, DragEventArgs args)
    {
      var fileNames = GetFiles(args);

      // Shows the link cursor only when GetFiles finds files; otherwise the drop is refused.
      args.Effects = ((fileNames != null) ? DragDropEffects.Link : DragDropEffects.None);
      args.Handled = true;
    }

    private void OnDrop(object sender, DragEventArgs e)
    {
      IEnumerable<FileSystemPath> files = GetFiles(e);
      // Adding items is queued under a read lock tied to the solution lifetime instead of running
      // inside the drop handler.
      myShellLocks.QueueReadLock(
        myLifetime,
        "AddNodesFromDrop",
        () => myAssemblyExplorer.AddItemsByPath(files));
    }
  }
}
