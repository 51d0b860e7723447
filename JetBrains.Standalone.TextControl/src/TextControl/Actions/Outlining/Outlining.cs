/*
 * Binds six outlining menu commands to SyntaxEditor editor commands. Each class pairs an Action
 * attribute, which gives the menu text, identifier and optional shortcuts, with a parameterless
 * constructor. That constructor hands one EditorCommands value to SyntaxEditorBaseActionHandler,
 * so the base class does the work when the action runs. All six pass the same two flags, true then
 * false.
 */
using ActiproSoftware.Windows.Controls.SyntaxEditor;
using JetBrains.ActionManagement;
using JetBrains.Application;
using JetBrains.Application.DataContext;
using JetBrains.Standalone.Shell.ActionManagement;
using JetBrains.UI.ActionsRevised;
using JetBrains.Application.UI.ActionsRevised.Menu;

namespace JetBrains.Standalone.TextControl.TextControl.Actions.Outlining
{
  /// <summary>
  /// All outlining handlers pass availableOnReadonly true because they change the view and not the
  /// text.
  /// </summary>
  [Action("&Collapse to Definitions",
    Id = 3911,
    VsShortcuts = new[] {"Control+M O", "Control+M Control+O"},
    IdeaShortcuts = new[] { "Control+M O", "Control+M Control+O" })]
  public class CollapseToDefinitionsActionHandler : SyntaxEditorBaseActionHandler
  {
    public CollapseToDefinitionsActionHandler()
      : base(EditorCommands.CollapseToDefinitions, true, false)
    { }
  }

  /// <summary>
  /// This action declares no VsShortcuts or IdeaShortcuts, so unlike the other five handlers here
  /// it has no keyboard binding.
  /// </summary>
  [Action("&Start Automatic Outlining", Id = 8612)]
  public class StartAutomaticOutliningActionHandler : SyntaxEditorBaseActionHandler, IExecutableAction
  {
    public StartAutomaticOutliningActionHandler()
      : base(EditorCommands.StartAutomaticOutlining, true, false)
    {
    }
  }

  /// <summary>
  /// This handler routes EditorCommands.StopHidingCurrent.
  /// </summary>
  [Action("Stop H&iding Current",
    Id = 9015,
    VsShortcuts = new[] {"Control+M U", "Control+M Control+U"},
    IdeaShortcuts = new[] {"Control+M U", "Control+M Control+U"})]
  public class StopHidingCurrentActionHandler : SyntaxEditorBaseActionHandler, IExecutableAction
  {
    public StopHidingCurrentActionHandler()
      : base(EditorCommands.StopHidingCurrent, true, false)
    {
    }
  }

  /// <summary>
  /// Each chord is listed twice, once plain and once with Control held on the second key, so
  /// Control+M followed by either P or Control+P triggers it. The other chorded actions in this
  /// group follow the same pattern.
  /// </summary>
  [Action("Sto&p Outlining",
    Id = 4315,
    VsShortcuts = new[] {"Control+M P", "Control+M Control+P"},
    IdeaShortcuts = new[] {"Control+M P", "Control+M Control+P"})]
  public class StopOutliningActionHandler : SyntaxEditorBaseActionHandler, IExecutableAction
  {
    public StopOutliningActionHandler()
      : base(EditorCommands.StopOutlining, true, false)
    {
    }
  }

  [Action("Toggle &All Expansion",
    Id = 4718,
    VsShortcuts = new[] { "Control+M L", "Control+M Control+L" },
    IdeaShortcuts = new[] { "Control+M L", "Control+M Control+L" })]
  public class ToggleAllOutliningActionHandler : SyntaxEditorBaseActionHandler, IExecutableAction
  {
    // The menu text reads Toggle All Expansion, while the command routed to the base handler is
    // EditorCommands.ToggleAllOutliningExpansion.
    public ToggleAllOutliningActionHandler()
      : base(EditorCommands.ToggleAllOutliningExpansion, true, false)
    {
    }
  }

  [Action("&Toggle Outlining Expansion",
    Id = 9823,
    VsShortcuts = new[] {"Control+M M", "Control+M Control+M"},
    IdeaShortcuts = new[] {"Control+M M", "Control+M Control+M"})]
  public class ToggleOutliningExpansionActionHandler : SyntaxEditorBaseActionHandler, IExecutableAction
  {
    public ToggleOutliningExpansionActionHandler()
      : base(EditorCommands.ToggleOutliningExpansion, true, false)
    {
    }
  }
}
