// Stand-in for the platform's text-control properties of the shell: the text control of the current frame.
using JetBrains.Application;
using JetBrains.DataFlow;

namespace JetBrains.TextControl.Impl
{
  [ShellComponent]
  public class TextControlProperties
  {
    public IProperty<ITextControl> CurrentFrameTextControl { get; } = new Property<ITextControl>("TextControlProperties.CurrentFrameTextControl");
  }
}
