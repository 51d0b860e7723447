// Stand-in for the platform's base of the classes that name compiled icons.
namespace JetBrains.UI.Icons.CompiledIcons
{
  public abstract class CompiledIconClass
  {
  }
}
