// Stand-in for Actipro's document window: a docking window in the tabbed MDI area (its state Document), with the file it shows.
namespace ActiproSoftware.Windows.Controls.Docking
{
  public class DocumentWindow : DockingWindow
  {
    public DocumentWindow() { }

    public DocumentWindow(DockSite dockSite) : base(dockSite)
    {
      State = DockingWindowState.Document;
      dockSite.DocumentWindows.Add(this);
    }

    public string FileName { get; set; }
  }
}
