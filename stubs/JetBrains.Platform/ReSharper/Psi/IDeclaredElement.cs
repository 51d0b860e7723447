// Stand-in for the platform's declared element: a namespace, type or member of the code model.
using JetBrains.Annotations;
using JetBrains.ProjectModel;

namespace JetBrains.ReSharper.Psi
{
  public interface IDeclaredElement
  {
    [NotNull] string ShortName { get; }

    bool IsValid();

    [NotNull] IPsiServices GetPsiServices();

    [NotNull] ISolution GetSolution();
  }
}
