// Stand-in for the platform's About box component; the box is a WPF window, which this stand-in does not show.
namespace JetBrains.Application.StdApplicationUI.About
{
  [ShellComponent]
  public class AboutBox
  {
    public virtual void Show() { }
  }
}
