// Stand-in for Actipro's adornment layer of an editor view: it keeps the elements added to it (it draws nothing).
using System;
using System.Collections.Generic;
using System.Windows;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.Adornments
{
  internal class AdornmentLayer : IAdornmentLayer
  {
    private readonly List<UIElement> myElements = new List<UIElement>();

    public IAdornment AddAdornment(UIElement element, Point location, object tag, Action<IAdornment> removedCallback)
    {
      myElements.Add(element);
      return null;
    }

    public IAdornment AddAdornment(UIElement element, Point location, object tag) => AddAdornment(element, location, tag, null);

    public void RemoveAllAdornments() => myElements.Clear();
  }
}
