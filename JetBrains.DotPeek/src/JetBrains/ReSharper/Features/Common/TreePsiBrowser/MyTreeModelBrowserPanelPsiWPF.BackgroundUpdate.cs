namespace JetBrains.ReSharper.Features.Common.TreePsiBrowser
{
  public partial class MyTreeModelBrowserPanelPsiWPF
  {
    /// <summary>
    /// Runs once the documents are committed: the presentations of the shown nodes are made anew from a snapshot
    /// of their state, then the tree is updated.
    /// </summary>
    private void StartBackgroundUpdate()
    {
      if (IsDisposed()) return;

      var update = new PresentationSnapshotUpdate { panel = this };
      update.TakeSnapshot();
      update.ApplySnapshot();
      FinishBackgroundUpdate();
    }
  }
}
