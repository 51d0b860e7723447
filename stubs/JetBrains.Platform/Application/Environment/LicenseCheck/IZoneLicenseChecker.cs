// Stand-in for the platform's licence check of the zones of a product; the stand-in passes no check.
namespace JetBrains.Application.Environment.LicenseCheck
{
  public interface IZoneLicenseChecker
  {
  }
}
