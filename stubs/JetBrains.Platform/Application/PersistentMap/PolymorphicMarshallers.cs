// Stand-in for the platform's marshallers of cached values; the stand-in caches nothing on disk.
namespace JetBrains.Application.PersistentMap
{
  [ShellComponent]
  public class PolymorphicMarshallers
  {
  }
}
