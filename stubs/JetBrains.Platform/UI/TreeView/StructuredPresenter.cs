// Stand-in for the platform's presenter of the elements of a structure (the nodes of a tree) into items.
using JetBrains.Annotations;

namespace JetBrains.UI.TreeView
{
  public abstract class StructuredPresenter<TStructure, TItem>
  {
    public abstract void UpdateItem([CanBeNull] object value, TStructure structureElement, TItem item, [CanBeNull] PresentationState state);

    /// <summary>Presents the element as the value of itself.</summary>
    public void UpdateItem(TStructure structureElement, TItem item, [CanBeNull] PresentationState state) => UpdateItem(structureElement, structureElement, item, state);
  }
}
