/*
 * Builds the View submenu and plugs the parameter info action into it only when the parameter info
 * zone is present. The View group holds a placeholder group where parameter info would go, and a
 * separate zoned group inserts the real action into that placeholder. The View menu itself
 * therefore does not depend on the zone.
 */
using JetBrains.Application.BuildScript.Application.Zones;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
using JetBrains.ReSharper.Feature.Services.ParameterInfo;
using JetBrains.ReSharper.Feature.Services.SelectEmbracingConstruct;
using JetBrains.Standalone.TextControl.TextControl.Actions;
using JetBrains.TextControl.Actions;
using JetBrains.PsiFeatures.UIInteractive.Core.QuickDoc;

namespace JetBrains.DotPeek.resources
{
  /// <summary>
  /// Because it requires IParameterInfoZone and inserts itself last into the placeholder group,
  /// ParameterInfoAction appears in the View menu only when that zone is active. The Embedded style
  /// adds the action into the placeholder directly, without an extra submenu level.
  /// </summary>
  [ZoneMarker]
  [ActionGroup(ActionGroupInsertStyles.Embedded)]
  public class DotPeekViewParameterInfoZonedInserterActionGroup : IAction, IRequire<IParameterInfoZone>,
    IInsertLast<DotPeekViewParameterInfoPlaceholderActionGroup>
  {
    public DotPeekViewParameterInfoZonedInserterActionGroup(ParameterInfoAction action)
    {
    }
  }
  
  [ActionGroup(ActionGroupInsertStyles.Submenu, Text = "&View")]
  public class DotPeekViewActionGroup : IAction
  {
    /// <summary>
    /// Blocks run copy, select all, find and go to line, outlining and text options, then parameter
    /// info and quick documentation, and finally extend and shrink selection.
    /// </summary>
    public DotPeekViewActionGroup(TextControl_Copy copyActionHandler, Separator sep, TextControl_SelectAll selectAllActionHandler, Separator sep1,
      QuickFindActionHandler quickFindActionHandler, GotoLineActionHandler gotoLineActionHandler, Separator sep2,
      OutliningActionGroup outliningActionGroup, TextControlOptionsActionGroup textControlOptionsActionGroup,
      Separator sep3,
      DotPeekViewParameterInfoPlaceholderActionGroup parameterInfoAction,
      ShowQuickDocAction showQuickDocAction, 
      Separator sep4,
      ExtendSelectionAction extendSelectionAction, ShrinkSelectionAction shrinkSelectionAction)
    {
    }
  }
}
