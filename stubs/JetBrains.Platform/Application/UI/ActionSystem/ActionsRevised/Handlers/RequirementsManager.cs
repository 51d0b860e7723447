// Stand-in for the platform's manager of what actions require of their context.
namespace JetBrains.Application.UI.ActionSystem.ActionsRevised.Handlers
{
  [ShellComponent]
  public class RequirementsManager
  {
  }
}
