// Stand-in for the DevExpress places of a caption.
namespace DevExpress.Utils
{
  public enum Locations { Default, Left, Top, Right, Bottom }
}
