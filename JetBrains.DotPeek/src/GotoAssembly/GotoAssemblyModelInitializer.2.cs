/*
 * Sets up the go-to-by-name model for assembly search. The base file initializer runs first, and
 * then the caption is replaced with a localized prompt.
 */
using JetBrains.Application.Parts;
using JetBrains.Application.UI.Controls.GotoByName;
using JetBrains.DotPeek.Resources;
using JetBrains.Lifetimes;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Feature.Services.Navigation.Goto.ModelInitializers;

namespace JetBrains.DotPeek.GotoAssembly
{
  [SolutionComponent(InstantiationEx.LegacyDefault)]
  public class GotoAssemblyModelInitializer : GotoFileModelInitializer
  {
    public override void InitModel(Lifetime lifetime, GotoByNameModel model)
    {
      // Calling base first means its caption is overwritten here rather than the reverse.
      base.InitModel(lifetime, model);
      model.CaptionText.Value = Strings.EnterAssemblyName_Text;
    }
  }
}
