// Stand-in for the platform's themed icons: per icon id, its image as a live property. Images are blank placeholders here.
namespace JetBrains.UI.Icons
{
  public class ThemedIcons
  {
    public ThemedIcon this[IconId id] => new ThemedIcon();
  }
}
