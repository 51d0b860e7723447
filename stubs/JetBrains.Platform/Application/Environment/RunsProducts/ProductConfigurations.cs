// Stand-in for the platform's product configurations: here only whether the program runs in internal mode (the /internal switch).
using JetBrains.Annotations;
using JetBrains.Application.Hosting;

namespace JetBrains.Application.Environment.RunsProducts
{
  [ShellComponent]
  public class ProductConfigurations
  {
    private readonly bool myIsInternalMode;

    public ProductConfigurations([NotNull] IProductCommandLine commandLine)
    {
      myIsInternalMode = commandLine.IsKeyDefined("internal");
    }

    public bool IsInternalMode() => myIsInternalMode;
  }
}
