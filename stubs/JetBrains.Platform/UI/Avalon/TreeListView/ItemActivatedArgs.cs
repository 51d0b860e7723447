// Stand-in for the platform's activation (double click, Enter) of an item of a tree list view.
using System.Windows;
using System.Windows.Input;

namespace JetBrains.UI.Avalon.TreeListView
{
  public class ItemActivatedArgs : RoutedEventArgs
  {
    public ItemActivatedArgs(object sourceObject, ModifierKeys modifierKeys)
    {
      SourceObject = sourceObject;
      ModifierKeys = modifierKeys;
    }

    public object SourceObject { get; }

    public ModifierKeys ModifierKeys { get; }
  }
}
