// Stand-in for the platform's holder of user data kept on an object.
namespace JetBrains.Util
{
  public class UserDataHolder
  {
  }
}
