// Stand-in for the platform's target framework id; one framework is known: the default.
namespace JetBrains.Util.Dotnet.TargetFrameworkIds
{
  public sealed class TargetFrameworkId
  {
    private TargetFrameworkId() { }

    public static readonly TargetFrameworkId Default = new TargetFrameworkId();
  }
}
