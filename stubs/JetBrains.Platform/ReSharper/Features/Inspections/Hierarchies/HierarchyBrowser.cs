// Stand-in for the platform's hierarchy browser: a hierarchy's tree (of types, members or assemblies) in the Hierarchy tool window where
// WPF loads, one at a time, in the tree that Find Results shows too: its nodes captioned by the occurrence presenter and read as they
// are expanded, the node chosen navigated to.
using JetBrains.Annotations;
using JetBrains.Application.Environment;
using JetBrains.DataFlow;
using JetBrains.ProjectModel;
using JetBrains.PsiFeatures.UIInteractive.Core.Presentation;
using JetBrains.ReSharper.Feature.Services.Tree;
using JetBrains.TreeModels;
using JetBrains.UI.ToolWindowManagement;

namespace JetBrains.ReSharper.Features.Inspections.Hierarchies
{
  [SolutionComponent]
  public class HierarchyBrowser
  {
    private readonly ISolution mySolution;
    private readonly ToolWindowManager myToolWindowManager;
    private readonly HierarchyToolWindowDescriptor myToolWindowDescriptor;
    private readonly SequentialLifetimes myShown;

    public HierarchyBrowser([NotNull] Lifetime lifetime, [NotNull] ISolution solution, [NotNull] ToolWindowManager toolWindowManager,
      [NotNull] HierarchyToolWindowDescriptor toolWindowDescriptor)
    {
      mySolution = solution;
      myToolWindowManager = toolWindowManager;
      myToolWindowDescriptor = toolWindowDescriptor;
      myShown = new SequentialLifetimes(lifetime);
    }

    /// <summary>Shows the tree in the hierarchy browser of the solution where WPF loads; under Mono there is no window to show it in.</summary>
    public static void Show([NotNull] ISolution solution, [NotNull] TreeModel model)
    {
      if (WpfHost.Loads) solution.GetComponent<HierarchyBrowser>().Show(model);
    }

    private void Show([NotNull] TreeModel model)
    {
      var window = myToolWindowManager.Classes[myToolWindowDescriptor];
      window.RegisterInstance(myShown.Next(), (lifetime, instance) => FindResultsList.Create(new OccurrenceBrowserDescriptor(mySolution, model), () => { }));
      window.Show();
    }
  }
}
