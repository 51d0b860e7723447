/*
 * Solution component that changes go-to-type model initialization only by answering ShowCheckBox
 * with false.
 */
using JetBrains.Application.Parts;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Feature.Services.Navigation.Goto.ModelInitializers;

namespace JetBrains.DotPeek.ReSharper
{
  [SolutionComponent(Instantiation.ContainerAsyncPrimaryThread)]
  public class DotPeekGotoTypeModelInitializer : GotoTypeModelInitializer
  {
    protected override bool ShowCheckBox => false;
  }
}
