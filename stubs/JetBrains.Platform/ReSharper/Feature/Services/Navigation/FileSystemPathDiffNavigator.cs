// Stand-in for the platform's navigator that shows two files on disk side by side; the product supplies it.
using JetBrains.Annotations;

namespace JetBrains.ReSharper.Feature.Services.Navigation
{
  public abstract class FileSystemPathDiffNavigator
  {
    public abstract void OpenDiff([NotNull] FileSystemPathNavigationPoint oldPoint, [NotNull] FileSystemPathNavigationPoint newPoint);
  }
}
