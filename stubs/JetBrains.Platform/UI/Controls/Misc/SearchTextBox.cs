// Stand-in for the platform's search box: a text box that raises Search as its text changes.
using System;
using System.Windows;
using System.Windows.Controls;

namespace JetBrains.UI.Controls.Misc
{
  public class SearchTextBox : TextBox
  {
    public SearchTextBox()
    {
      TextChanged += (sender, args) => Search?.Invoke(this, new SearchEventArgs());
    }

    /// <summary>The element whose typing goes to this box.</summary>
    public UIElement ListenKeyboardOn { get; set; }

    public bool AutoHide { get; set; }

    public event EventHandler<SearchEventArgs> Search;
  }
}
