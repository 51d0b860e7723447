// Stand-in for the platform's occurrence of an assembly (its attributes and manifest): navigating it opens the assembly's
// information, decompiled by the navigation providers, at the attribute's offset where one is given.
using JetBrains.Annotations;
using JetBrains.Application.UI.PopupLayout;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.ReSharper.Feature.Services.Navigation;

namespace JetBrains.ReSharper.Feature.Services.Occurences
{
  public class AssemblyInfoOccurrence
  {
    public AssemblyInfoOccurrence([NotNull] IAssembly assembly, [CanBeNull] object attribute, int offset)
    {
      Assembly = assembly;
      Offset = offset;
    }

    [NotNull] public IAssembly Assembly { get; }

    /// <summary>The place of the attribute in the assembly's information; negative where none is given.</summary>
    public int Offset { get; }

    public bool Navigate([NotNull] ISolution solution, [CanBeNull] PopupWindowContextSource windowContext, bool transferFocus)
      => Assembly.IsValid() && solution.GetComponent<NavigationManager>().Navigate(this, NavigationOptions.FromWindowContext(windowContext, "AssemblyInfoNavigation", transferFocus));
  }
}
