/*
 * Navigation point for one assembly in a given solution. Navigating hands the assembly and
 * solution to NavigationUtil.LocateAndNavigateToNode and returns whatever that call reports. The
 * assembly's icon and name are its presentation, with the name repeated as the secondary text.
 */
using System.Drawing;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.ReSharper.Feature.Services.Navigation;
using JetBrains.UI.RichText;
using JetBrains.DotPeek.AssemblyExplorer.Navigation;

namespace JetBrains.DotPeek.NavigationProviders
{
  public class ModuleInAssemblyExplorerNavigationPoint : INavigationPoint
  {
    private readonly IAssembly myAssembly;
    private readonly ISolution mySolution;

    public ModuleInAssemblyExplorerNavigationPoint(IAssembly assembly, ISolution solution)
    {
      myAssembly = assembly;
      mySolution = solution;
    }

    public bool Navigate(NavigationOptions options)
    {
      return NavigationUtil.LocateAndNavigateToNode(myAssembly, mySolution);
    }

    public Image GetPresentationImage()
    {
      return myAssembly.GetIcon();
    }

    public RichText GetPresentationText()
    {
      return myAssembly.Name;
    }

    public RichText GetSecondaryPresentationText()
    {
      return myAssembly.Name;
    }
  }
}
