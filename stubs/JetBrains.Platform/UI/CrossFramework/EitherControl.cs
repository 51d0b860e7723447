// Stand-in for the platform's control of either UI framework: here the WPF element it shows.
using System.Windows;

namespace JetBrains.UI.CrossFramework
{
  public class EitherControl
  {
    // Kept as an object, so that the classes that hold a control load where WPF is missing.
    private readonly object myElement;

    public EitherControl(UIElement element) { myElement = element; }

    public UIElement Element => (UIElement) myElement;

    /// <summary>The stand-in's control holds nothing that its lifetime must release.</summary>
    public EitherControl BindToLifetime(JetBrains.DataFlow.Lifetime lifetime) => this;

    public static implicit operator EitherControl(UIElement element) => element == null ? null : new EitherControl(element);

    public static explicit operator UIElement(EitherControl control) => control?.Element;
  }
}
