// Stand-in for the platform's service of .NET framework locations: those of the running runtime.
using JetBrains.Annotations;
using JetBrains.DataFlow;
using JetBrains.ProjectModel;

namespace JetBrains.Application.platforms
{
  [ShellComponent]
  public class FrameworkLocationService
  {
    public FrameworkLocationService([NotNull] PlatformManager platformManager)
    {
      Current = new Property<FrameworkLocationInfo>("FrameworkLocationService.Current", new FrameworkLocationInfo(platformManager));
    }

    [NotNull] public IProperty<FrameworkLocationInfo> Current { get; }
  }
}
