/*
 * Debug action that starts a background thread running a WinForms message loop for one form,
 * captioned with the thread's native id. Application.Run returns when the form closes. The using
 * block then disposes the form and the thread ends. Logger.Catch reports failures raised while
 * creating or starting the thread, not ones thrown later inside it.
 */
using System;
using System.Threading;
using System.Windows.Threading;
using JetBrains.Application.DataContext;
using JetBrains.Application.Threading;
using JetBrains.Application.Threading.Tasks;
using JetBrains.Application.UI.Actions;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Interop.WinApi;
using JetBrains.Threading;
using JetBrains.Util.Logging;
using WinForms = System.Windows.Forms;

namespace JetBrains.DotPeek.Hacks
{
  [Action("Create Thread WinForms")]
  public class CreateThreadWinformsActionHandler : IExecutableAction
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
          using (var form = new WinForms.Form { Text = "WinForms Form " + id})
            WinForms.Application.Run(form);
        })
          {
            IsBackground = true,
            Name = "WinForms Thread"
          };
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
      });
    }
  }
}
