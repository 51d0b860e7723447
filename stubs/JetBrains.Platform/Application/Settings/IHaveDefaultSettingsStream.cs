// Stand-in for the platform's settings layer that a component ships: a stream in the form of the settings file, read as defaults.
using System.IO;
using JetBrains.Annotations;
using JetBrains.DataFlow;

namespace JetBrains.Application.Settings
{
  public interface IHaveDefaultSettingsStream
  {
    [CanBeNull] Stream GetDefaultSettingsStream([NotNull] Lifetime lifetime);

    [NotNull] string Name { get; }
  }
}
