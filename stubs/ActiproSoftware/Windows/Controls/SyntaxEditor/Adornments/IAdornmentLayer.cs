// Stand-in for Actipro's adornment layer of an editor view.
using System;
using System.Windows;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.Adornments
{
  public interface IAdornmentLayer
  {
    IAdornment AddAdornment(UIElement element, Point location, object tag, Action<IAdornment> removedCallback);

    IAdornment AddAdornment(UIElement element, Point location, object tag);

    void RemoveAllAdornments();
  }
}
