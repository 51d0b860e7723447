// Stand-in for the platform's control of either UI framework: here the WPF element it shows.
using System.Windows;

namespace JetBrains.UI.CrossFramework
{
  public class EitherControl
  {
    public EitherControl(UIElement element) { Element = element; }

    public UIElement Element { get; }

    public static implicit operator EitherControl(UIElement element) => element == null ? null : new EitherControl(element);

    public static explicit operator UIElement(EitherControl control) => control?.Element;
  }
}
