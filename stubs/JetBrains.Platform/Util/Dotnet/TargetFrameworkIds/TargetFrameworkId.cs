// Stand-in for the platform's target framework id: the framework an assembly was built for (the default when it names none).
using JetBrains.Annotations;

namespace JetBrains.Util.Dotnet.TargetFrameworkIds
{
  public sealed class TargetFrameworkId
  {
    private TargetFrameworkId([NotNull] string presentableName) { PresentableName = presentableName; }

    public static readonly TargetFrameworkId Default = new TargetFrameworkId("-");

    /// <summary>The framework that the name gives, as a target-framework attribute writes it (".NETFramework,Version=v4.8").</summary>
    [NotNull]
    public static TargetFrameworkId Create([CanBeNull] string frameworkName)
      => string.IsNullOrEmpty(frameworkName) ? Default : new TargetFrameworkId(frameworkName.Replace(",Version=", " "));

    /// <summary>The framework and its version, e.g. ".NETFramework v4.8".</summary>
    [NotNull] public string PresentableName { get; }
  }
}
