// Stand-in for the platform's icon id: names an image; the images themselves are blank here.
namespace JetBrains.UI.Icons
{
  public abstract class IconId
  {
  }
}
