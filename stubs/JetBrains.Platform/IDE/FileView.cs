// Stand-in for the platform's choice of the view a project file opens in.
namespace JetBrains.IDE
{
  public enum FileView
  {
    Primary,
  }
}
