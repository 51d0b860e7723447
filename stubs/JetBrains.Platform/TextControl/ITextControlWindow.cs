// Stand-in for the platform's window of a text control: its focus and the frame it is shown in.
using JetBrains.DataFlow;
using JetBrains.UI.WindowManagement;

namespace JetBrains.TextControl
{
  public interface ITextControlWindow
  {
    IProperty<bool> IsFocused { get; }

    WindowFrame Frame { get; }
  }
}
