using JetBrains.Application.UI.ActionsRevised.Menu;

namespace JetBrains.Standalone.TextControl.TextControl.Actions
{
  /// <summary>
  /// The toggles of the text control's Options menu: each flips one of the
  /// <see cref="StandaloneTextControlSettings"/>, which the text control creator applies to every editor.
  /// </summary>
  [Action("&Word Wrap")]
  public class ToggleWordWrapActionHandler : ToggleOptionActionHandlerBase<StandaloneTextControlSettings>
  {
    public ToggleWordWrapActionHandler()
      : base(x => x.WordWrap)
    {
    }
  }

  [Action("Show &Whitespaces")]
  public class ToggleWhitespacesActionHandler : ToggleOptionActionHandlerBase<StandaloneTextControlSettings>
  {
    public ToggleWhitespacesActionHandler()
      : base(x => x.ShowWhitespaces)
    {
    }
  }

  [Action("Show &Line Numbers")]
  public class ToggleLineNumbersActionHandler : ToggleOptionActionHandlerBase<StandaloneTextControlSettings>
  {
    public ToggleLineNumbersActionHandler()
      : base(x => x.ShowLineNumbers)
    {
    }
  }
}
