/*
 * Marks the inherited options-showing action as an action handler and adds no behaviour of its
 * own.
 */
using JetBrains.ActionManagement;
using JetBrains.UI.Options;
namespace JetBrains.DotPeek.Actions
{
  [ActionHandler]
  public class ShowDotPeekOptionsActionHandler : ShowOptionsAction
  {
  }
}
