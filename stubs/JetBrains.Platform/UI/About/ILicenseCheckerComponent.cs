// Stand-in for the platform's licence checker of the product, which the About box tells about; the stand-in has none.
namespace JetBrains.UI.About
{
  public interface ILicenseCheckerComponent
  {
  }
}
