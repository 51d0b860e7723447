// Stand-in for the platform's main window.
using System.Windows;
using JetBrains.Annotations;

namespace JetBrains.UI.Application
{
  public interface IMainWindow
  {
    /// <summary>Shows the dialog modally over the window that is active.</summary>
    bool? ShowDialogOverActiveWindow([NotNull] Window dialog);
  }
}
