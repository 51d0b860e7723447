/*
 * Reuses the go-to-file popup model setup, then replaces its caption with "Enter assembly name:".
 * The caption is set after base.InitModel, so it is the last value written.
 */
using JetBrains.Application.UI.Controls.GotoByName;
using JetBrains.DataFlow;
using JetBrains.ReSharper.Feature.Services.Navigation.Goto.ModelInitializers;
using JetBrains.ProjectModel;

namespace JetBrains.DotPeek.GotoAssembly
{
  [SolutionComponent]
  public class GotoAssemblyModelInitializer : GotoFileModelInitializer
  {
    public override void InitModel(Lifetime lifetime, GotoByNameModel model)
    {
      base.InitModel(lifetime, model);

      model.CaptionText.Value = "Enter assembly name:";
    }
  }
}
