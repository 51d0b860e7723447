// Stand-in for the platform's Find Usages of a parameter of a compiled method.
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.DataContext;

namespace JetBrains.ReSharper.Features.Navigation.Features.FindUsages
{
  [ShellFeaturePart]
  public class FindCompiledParameterUsagesContextSearch
  {
    /// <summary>The stand-in's code model has no parameters, so no context holds one.</summary>
    public bool IsContextApplicable([NotNull] IDataContext dataContext) => false;
  }
}
