// Stand-in for the Code Pack's result of a common file dialog.
namespace Microsoft.WindowsAPICodePack.Dialogs
{
  public enum CommonFileDialogResult
  {
    None,
    Ok,
    Cancel
  }
}
