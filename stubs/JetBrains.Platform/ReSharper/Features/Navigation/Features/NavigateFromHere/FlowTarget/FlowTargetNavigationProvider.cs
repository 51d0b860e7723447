// Stand-in for the platform's "navigate from here" provider of flow targets (where the value at the caret goes); the stand-in's
// code model has no trees of method bodies, so it finds no targets, and a derived provider says how a target node is opened.
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.DataContext;
using JetBrains.ReSharper.Psi.Tree;

namespace JetBrains.ReSharper.Features.Navigation.Features.NavigateFromHere.FlowTarget
{
  public abstract class FlowTargetNavigationProvider
  {
    protected FlowTargetNavigationProvider([NotNull] IFeaturePartsContainer manager) { }

    protected abstract void NavigateToTreeNode([NotNull] ITreeNode element, bool activate, [NotNull] IDataContext dataContext);
  }
}
