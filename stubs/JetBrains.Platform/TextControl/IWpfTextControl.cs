// Stand-in for the platform's text control shown as a WPF element.
using System.Windows;

namespace JetBrains.TextControl
{
  public interface IWpfTextControl : ITextControl
  {
    UIElement Element { get; }
  }
}
