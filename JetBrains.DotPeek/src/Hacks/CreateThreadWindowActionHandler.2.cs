/*
 * Adds a menu action that starts a new STA background thread, opens a 300×300 WPF window on it
 * showing that thread's native id, and runs a WPF message loop there. Update returns true without
 * looking at the context or the next handler, and Execute wraps thread creation in Logger.Catch.
 */
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.Actions;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
using JetBrains.Interop.WinApi;
using JetBrains.Util.Logging;

namespace JetBrains.DotPeek.Hacks
{
    [Action("Create Thread WPF Window")]
    public class CreateThreadWindowActionHandler : IExecutableAction
    {
        public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
        {
            return true;
        }

        public void Execute(IDataContext context, DelegateExecute nextExecute)
        {
            Logger.Catch(() =>
                {
                    var thread = new Thread(() =>
                        {
                            var threadId = Kernel32Dll.GetCurrentThreadId();
                            var wnd = new Window
                                {
                                    Content = "Thread Id=" + threadId,
                                    Title = "WPF Window",
                                    Width = 300,
                                    Height = 300
                                };
                            wnd.Show();
                            // Dispatcher.Run blocks and pumps messages for this thread's
                            // dispatcher; without it the lambda would return right after Show and
                            // the window would not process input.
                            Dispatcher.Run();
                        })
                        {
                            // As a background thread, it does not keep the process alive once
                            // foreground threads end, even while the window is open.
                            IsBackground = true,
                            Name = "WPF Window Thread"
                        };
                    // WPF objects need an STA thread, and the apartment state must be set before
                    // Start or the call throws.
                    thread.SetApartmentState(ApartmentState.STA);
                    thread.Start();
                });
        }
    }
}
