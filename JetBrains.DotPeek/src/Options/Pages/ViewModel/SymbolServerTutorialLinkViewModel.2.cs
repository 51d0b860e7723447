/*
 * Data for the symbol server tutorial link view: a hint, a link label and a command.
 */
using System;
using System.Windows.Input;
using JetBrains.Application.UI.Commands;
using JetBrains.Application.UI.UIAutomation;

namespace JetBrains.DotPeek.Options.Pages.ViewModel
{
  public class SymbolServerTutorialLinkViewModel : AAutomation
  {
    public SymbolServerTutorialLinkViewModel(string hintText, string tutorialLinkText, Action tutorialLinkAction)
    {
      HintText = hintText;
      TutorialLinkText = tutorialLinkText;
      // Wraps the caller's action so the view can bind the link to a command.
      TutorialLinkCommand = new DelegateCommand(tutorialLinkAction);
    }

    public string HintText { get; }
    public string TutorialLinkText { get; }
    public ICommand TutorialLinkCommand { get; }
  }
}
