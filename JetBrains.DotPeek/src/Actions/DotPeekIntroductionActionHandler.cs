/*
 * Menu action labelled Introduction that opens the introduction page from AboutLinks through the
 * shell's OpensUri component.
 */
#region Usings

using System;
using JetBrains.ActionManagement;
using JetBrains.Annotations;
using JetBrains.Application.DataContext;
using JetBrains.DotPeek.About;
using JetBrains.ReSharper.Resources.Shell;
using JetBrains.UI.Application;
using JetBrains.UI.ActionsRevised;
using JetBrains.Application.UI.ActionsRevised.Menu;

#endregion

namespace JetBrains.DotPeek.Actions
{
  [Action("&Introduction", Id = 1116)]
  public class DotPeekIntroductionActionHandler : IExecutableAction
  {
    #region Public Methods

    /// <summary>
    /// Returns true for any context without touching the presentation or calling nextUpdate, so the
    /// action is offered everywhere.
    /// </summary>
    public bool Update([NotNull] IDataContext context, [NotNull] ActionPresentation presentation, [NotNull] DelegateUpdate nextUpdate)
    {
      return true;
    }

    public void Execute([NotNull] IDataContext context, [NotNull] DelegateExecute nextExecute)
    {
      // Does all the work itself and never calls nextExecute.
      Shell.Instance.GetComponent<OpensUri>().OpenUri(AboutLinks.IntroductionPage);
    }

    #endregion
  }
}
