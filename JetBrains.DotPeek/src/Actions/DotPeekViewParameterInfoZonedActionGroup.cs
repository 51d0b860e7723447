/*
 * Appends the parameter info action to the end of an empty placeholder group. The zone requirement
 * ties that insertion to the parameter info zone.
 */
using JetBrains.Application.BuildScript.Application.Zones;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
using JetBrains.ReSharper.Feature.Services.ParameterInfo;

namespace JetBrains.DotPeek.Actions
{
  [ZoneMarker]
  public class DotPeekViewParameterInfoZonedInserterActionGroup :
    IAction, IRequire<IParameterInfoZone>, IInsertLast<DotPeekViewParameterInfoPlaceholderActionGroup>
  {
    public DotPeekViewParameterInfoZonedInserterActionGroup(ParameterInfoAction action) {}
  }

  /// <summary>
  /// Has no items of its own, so it only gives the zoned inserter a place to anchor.
  /// </summary>
  public class DotPeekViewParameterInfoPlaceholderActionGroup : IAction
  {
    public DotPeekViewParameterInfoPlaceholderActionGroup() {}
  }
}
