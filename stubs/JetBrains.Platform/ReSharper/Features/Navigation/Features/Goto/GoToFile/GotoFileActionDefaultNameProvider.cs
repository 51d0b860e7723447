// Stand-in for the platform's name of the Go to File action; a product gives its own.
using JetBrains.Annotations;

namespace JetBrains.ReSharper.Features.Navigation.Features.Goto.GoToFile
{
  public abstract class GotoFileActionDefaultNameProvider
  {
    [NotNull] public abstract string GetActionName();
  }
}
