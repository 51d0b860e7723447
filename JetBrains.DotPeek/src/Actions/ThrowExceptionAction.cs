using JetBrains.Application.UI.ActionsRevised.Menu;

namespace JetBrains.DotPeek.Actions
{
  /// <summary>
  /// The internal menu's item that throws a test exception; the handler does the work.
  /// </summary>
  [Action("Throw Exception")]
  public class ThrowExceptionAction : ThrowExceptionActionHandler
  {
  }
}
