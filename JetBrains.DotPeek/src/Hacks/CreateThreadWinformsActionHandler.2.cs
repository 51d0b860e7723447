/*
 * Adds a menu action that starts a new STA background thread and runs a WinForms message loop on
 * it for a form whose caption includes the native thread id. Update returns true without looking
 * at the context, and Execute wraps thread creation in Logger.Catch.
 */
using System.Threading;
using System.Windows.Forms;
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.Actions;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
using JetBrains.Interop.WinApi;
using JetBrains.Util.Logging;

namespace JetBrains.DotPeek.Hacks
{
    [Action("Create Thread WinForms")]
    public class CreateThreadWinformsActionHandler : IExecutableAction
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
                            // Application.Run blocks, pumping messages until the form closes, and
                            // the using block then disposes the form on this same thread.
                            using (var form = new Form { Text = "WinForms Form " + threadId })
                                System.Windows.Forms.Application.Run(form);
                        })
                        {
                            IsBackground = true,
                            Name = "WinForms Thread"
                        };
                    // WinForms requires STA for the loop; setting it after Start would throw.
                    thread.SetApartmentState(ApartmentState.STA);
                    thread.Start();
                });
        }
    }
}
