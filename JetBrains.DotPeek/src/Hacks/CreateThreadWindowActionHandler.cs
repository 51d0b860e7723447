/*
 * Debug action that opens a WPF window on a new thread of its own, showing that thread's native
 * id. The thread is set to STA before it starts, as WPF requires. It then runs its own dispatcher
 * loop so the window keeps handling input. As a background thread it does not keep the process
 * alive, and Logger.Catch reports failures raised while creating or starting it.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using JetBrains.Application.DataContext;
using JetBrains.Application.Threading.Tasks;
using JetBrains.Application.UI.Actions;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Interop.WinApi;
using JetBrains.Threading;
using JetBrains.Util.Logging;

namespace JetBrains.DotPeek.Hacks
{
  [Action("Create Thread WPF Window")]
  public class CreateThreadWindowActionHandler : IExecutableAction
  {
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      // Always enabled; nothing in the data context is checked.
      return true;
    }

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      Logger.Catch(() =>
      {
        var thread = new Thread(() =>
          {
            var id = Kernel32Dll.GetCurrentThreadId();
            var wnd = new Window
              {
                Content = "Thread Id=" + id,
                Title = "WPF Window",
                Width = 300,
                Height = 300
              };
            wnd.Show();
            // Dispatcher.Run blocks this thread and pumps messages for the window until the
            // thread's dispatcher shuts down.
            Dispatcher.Run();
          })
          {
            IsBackground = true,
            Name = "WPF Window Thread"
          };
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
      });
    }
  }
}
