// Stand-in for the platform's kinds of update of a tree view, from the least to the most. The tree panel of the program does the
// three first; a synchronous update, or one that keeps what is open, is an update of the model.
namespace JetBrains.CommonControls
{
  public enum UpdateKind { None, Presentation, Model, KeepExpandedEditing = Model, Synchronous = Model }
}
