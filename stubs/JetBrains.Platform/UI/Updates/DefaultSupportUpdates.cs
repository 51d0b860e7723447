// Stand-in for the platform's switch of update support: off unless a product's component turns it on.
namespace JetBrains.UI.Updates
{
  public class DefaultSupportUpdates
  {
    public virtual bool UpdatesAreSupported => false;

    public virtual bool ShowUpdatesOptionPage => false;
  }
}
