// Stand-in for the platform's product that a licence is for; the stand-in grants no licence to any.
namespace JetBrains.Application.License2
{
  public interface ILicensedEntity
  {
  }
}
