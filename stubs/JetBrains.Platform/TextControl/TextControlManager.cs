// Stand-in for the platform's manager of the open text controls: the running ones, and the last one whose window had focus.
using JetBrains.Application;
using JetBrains.DataFlow;
using JetBrains.TextControl.Impl;

namespace JetBrains.TextControl
{
  [ShellComponent]
  public class TextControlManager : ITextControlManager
  {
    public TextControlManager(Lifetime lifetime, RunningTextControls runningTextControls)
    {
      TextControls = runningTextControls.TextControls;
      TextControls.ForEachItem(lifetime, (itemLifetime, textControl) =>
      {
        if (textControl.Window == null) return;
        textControl.Window.IsFocused.Change.Advise(itemLifetime, args =>
        {
          if (args.HasNew && args.New) LastFocusedTextControl.Value = textControl;
        });
        itemLifetime.AddAction(() =>
        {
          if (LastFocusedTextControl.Value == textControl) LastFocusedTextControl.Value = null;
        });
      });
    }

    public ICollectionEvents<ITextControl> TextControls { get; }

    public IProperty<ITextControl> LastFocusedTextControl { get; } = new Property<ITextControl>("TextControlManager.LastFocusedTextControl");
  }
}
