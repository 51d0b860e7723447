/*
 * Goto Symbol model initializer that differs from its base only by hiding the checkbox, since
 * ShowCheckBox always returns false.
 */
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Feature.Services.Navigation.Goto.ModelInitializers;

namespace JetBrains.DotPeek.ReSharper
{
  [SolutionComponent]
  public class DotPeekGotoSymbolModelInitializer : GotoSymbolModelInitializer
  {
    protected override bool ShowCheckBox
    {
      get { return false; }
    }
  }
}
