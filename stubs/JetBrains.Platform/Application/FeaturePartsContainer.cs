// Stand-in for the platform's container of the shell's feature parts: the host creates them, so it holds nothing more.
namespace JetBrains.Application
{
  [ShellComponent]
  public class FeaturePartsContainer : IFeaturePartsContainer
  {
  }
}
