// Stand-in for the platform's code-model services: modules of the solution's assemblies and a finder over their metadata and IL.
using System.Collections.Generic;
using System.Linq;
using JetBrains.Application.Progress;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Model2.Assemblies.Impl;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.ReSharper.Psi.Modules;
using JetBrains.ReSharper.Psi.Search;
using JetBrains.Util.Dotnet.TargetFrameworkIds;

namespace JetBrains.ReSharper.Psi.Impl
{
  [SolutionComponent]
  public class PsiServices : IPsiServices, IPsiModules, IFinder
  {
    private readonly AssemblyCollection myAssemblies;

    public PsiServices(AssemblyCollection assemblies)
    {
      myAssemblies = assemblies;
    }

    public IPsiModules Modules => this;
    public IFinder Finder => this;
    public IFinder AsyncFinder => this;

    /// <summary>
    /// The target framework is ignored here; the platform picks the module built for that
    /// framework.
    /// </summary>
    public IPsiModule GetPrimaryPsiModule(IAssembly assembly, TargetFrameworkId targetFrameworkId) => assembly.PsiModule;

    public IEnumerable<IPsiModule> GetModules() => myAssemblies.GetAllAssemblies().Select(a => a.PsiModule);

    /// <summary>Its direct bases, each in the module of its own assembly where the solution holds it, as navigation needs it.</summary>
    public IEnumerable<IDeclaredElement> FindBaseElements(ITypeElement typeElement, IProgressIndicator progress)
      => typeElement.GetSuperTypes().Select(t => t.GetTypeElement()).OfType<MetadataTypeElement>().Select(t => ((AssemblyPsiModule) t.Module).WrapInOwnModule(t.Entity));

    public void FindInheritors(ITypeElement typeElement, ISearchDomain domain, IFindResultConsumer consumer, IProgressIndicator progress)
    {
      foreach (var module in domain.Modules.OfType<AssemblyPsiModule>())
        foreach (var definition in module.TypeSystem.MainModule.TypeDefinitions)
        {
          progress.CheckForInterrupt();
          var candidate = module.Wrap(definition);
          if (candidate.GetSuperTypes().Any(t => Equals(t.GetTypeElement(), typeElement)))
            consumer.Accept(candidate);
        }
    }

    public void FindReferences(IDeclaredElement element, ISearchDomain domain, IFindResultConsumer consumer, IProgressIndicator progress)
    {
      // Only compiled members are searched in this stub; the platform also finds references in
      // source.
      if (!(element is MetadataTypeMember target)) return;
      foreach (var module in domain.Modules.OfType<AssemblyPsiModule>())
        foreach (var member in MetadataUsages.Find(module.TypeSystem.MainModule, target.Entity, progress.CheckForInterrupt))
          consumer.Accept(module.Wrap(member));
    }
  }
}
