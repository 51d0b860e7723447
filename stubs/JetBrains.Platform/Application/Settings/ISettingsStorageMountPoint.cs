// Stand-in for the platform's mount point of a settings storage: a layer that values are written into, by entry key.
using JetBrains.Annotations;

namespace JetBrains.Application.Settings
{
  public interface ISettingsStorageMountPoint
  {
    void SetValue([NotNull] string key, [CanBeNull] string value);
  }
}
