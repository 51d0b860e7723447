// Stand-in for the platform's screen resolution, in dots per inch along each axis.
namespace JetBrains.UI.Utils
{
  public struct DpiResolution
  {
    public DpiResolution(double dpiX, double dpiY)
    {
      DpiX = dpiX;
      DpiY = dpiY;
    }

    public double DpiX { get; }
    public double DpiY { get; }
  }
}
