// Stand-in for the platform's text control shown as a WPF element.
using System;
using System.Windows;

namespace JetBrains.TextControl
{
  public interface IWpfTextControl : ITextControl, IDisposable
  {
    UIElement Element { get; }
  }
}
