/*
 * Backs the hint and tutorial link shown on the symbol server options page: two fixed strings plus
 * a command built from the caller's action, so the link can be bound like any WPF command.
 */
using System;
using System.Windows.Input;
using JetBrains.Annotations;
using JetBrains.Application.UI.Commands;
using JetBrains.Application.UI.UIAutomation;

namespace JetBrains.DotPeek.Options.Pages.ViewModel
{
  public class SymbolServerTutorialLinkViewModel : AAutomation
  {
    // ReSharper disable MemberCanBePrivate.Global
    [NotNull] public string HintText { get; private set; }
    [NotNull] public string TutorialLinkText { get; private set; }
    // ReSharper restore MemberCanBePrivate.Global
    [NotNull] public ICommand TutorialLinkCommand { get; private set; }

    public SymbolServerTutorialLinkViewModel([NotNull] string hintText, [NotNull] string tutorialLinkText, [NotNull] Action tutorialLinkAction)
    {
      HintText = hintText;
      TutorialLinkText = tutorialLinkText;
      
      // The supplied action runs each time the link command executes; the view model keeps no
      // other reference to it.
      TutorialLinkCommand = new DelegateCommand(tutorialLinkAction);
    }
  }
}
