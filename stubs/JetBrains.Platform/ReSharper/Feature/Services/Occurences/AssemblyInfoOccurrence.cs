// Stand-in for the platform's occurrence of an assembly (its attributes and manifest); there is no editor to show it in here.
using JetBrains.Annotations;
using JetBrains.Application.UI.PopupLayout;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;

namespace JetBrains.ReSharper.Feature.Services.Occurences
{
  public class AssemblyInfoOccurrence
  {
    public AssemblyInfoOccurrence([NotNull] IAssembly assembly, [CanBeNull] object attribute, int offset)
    {
      Assembly = assembly;
    }

    [NotNull] public IAssembly Assembly { get; }

    public bool Navigate([NotNull] ISolution solution, [CanBeNull] PopupWindowContextSource windowContext, bool transferFocus) => false;
  }
}
