// Stand-in for the platform's set-up of the Go to File popup.
using JetBrains.Annotations;
using JetBrains.Application.UI.Controls.GotoByName;
using JetBrains.DataFlow;

namespace JetBrains.ReSharper.Feature.Services.Navigation.Goto.ModelInitializers
{
  public class GotoFileModelInitializer
  {
    public virtual void InitModel([NotNull] Lifetime lifetime, [NotNull] GotoByNameModel model) { }
  }
}
