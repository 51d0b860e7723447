/*
 * Navigation point for a namespace inside a given assembly. Navigate asks NavigationUtil to find
 * and select the tree node built from the assembly and namespace, within the namespace's solution.
 * The presentation methods supply the icon, the formatted namespace name and a gray "in <module>"
 * suffix for menus.
 */
using System.Drawing;
using JetBrains.DotPeek.AssemblyExplorer;
using JetBrains.DotPeek.AssemblyExplorer.Navigation;
using JetBrains.DotPeek.ExplorerNodesModel.Locators;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.ReSharper.Feature.Services.Goto;
using JetBrains.ReSharper.Feature.Services.Navigation;
using JetBrains.ReSharper.Feature.Services.Occurences.Presentation;
using JetBrains.ReSharper.Feature.Services.Util;
using JetBrains.ReSharper.Psi;
using JetBrains.UI.RichText;

namespace JetBrains.DotPeek.NavigationProviders
{
  public class NamespaceNavigationPoint : INavigationPoint
  {
    private readonly IAssemblyExplorerManager myAssemblyExplorerManager;
    private readonly INamespace myNamespace;
    private readonly IAssembly myAssembly;

    public NamespaceNavigationPoint(IAssembly assembly, INamespace ns, IAssemblyExplorerManager manager)
    {
      myAssemblyExplorerManager = manager;
      myAssembly = assembly;
      myNamespace = ns;
    }

    public bool Navigate(NavigationOptions options)
    {
      // Returns whatever LocateAndNavigateToNode reports about finding that node.
      return NavigationUtil.LocateAndNavigateToNode(
        new AssemblyNamespace(myAssembly, myNamespace),
        myNamespace.GetSolution());
    }

    public Image GetPresentationImage()
    {
      // The icon and the text both use the presentation language resolved for the namespace, so
      // they stay consistent.
      var language = PresentationUtil.GetPresentationLanguage(myNamespace);
      var iconManager = myNamespace.GetSolution().GetComponent<PsiIconManager>();
      return iconManager.GetImage(myNamespace, language, true);
    }

    public RichText GetPresentationText()
    {
      var language = PresentationUtil.GetPresentationLanguage(myNamespace);
      DeclaredElementPresenterMarking marking;
      var text = DeclaredElementMenuItemFormatter.FormatText(myNamespace, language, out marking);
      return text;
    }

    public RichText GetSecondaryPresentationText()
    {
      // Builds the module name in gray text, then puts "in " in front of it.
      return new RichText(GotoMenuItemUtil.GetModuleName(myAssembly), TextStyle.FromForeColor(SystemColors.GrayText)).Prepend("in ");
    }
  }
}
