// Stand-in for the platform's options page.
namespace JetBrains.Application.UI.Options
{
  public interface IOptionsPage
  {
    /// <summary>The dialog's OK: the page keeps its edits; false keeps the dialog open.</summary>
    bool OnOk();
  }
}
