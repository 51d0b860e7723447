// Stand-in for the platform's kinds of update of a tree view, from the least to the most.
namespace JetBrains.CommonControls
{
  public enum UpdateKind { None, Presentation, Model, KeepExpandedEditing, Synchronous }
}
