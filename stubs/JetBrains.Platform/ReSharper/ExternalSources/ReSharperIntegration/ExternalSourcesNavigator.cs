// Stand-in for the platform's navigator to files made from compiled assemblies: a point that opens the file at a range.
using JetBrains.Annotations;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Feature.Services.Navigation;
using JetBrains.ReSharper.Feature.Services.Navigation.NavigationProviders;
using JetBrains.Util;

namespace JetBrains.ReSharper.ExternalSources.ReSharperIntegration
{
  [SolutionComponent]
  public class ExternalSourcesNavigator
  {
    private readonly FileSystemPathNavigator myFileSystemPathNavigator;

    public ExternalSourcesNavigator([NotNull] FileSystemPathNavigator fileSystemPathNavigator)
    {
      myFileSystemPathNavigator = fileSystemPathNavigator;
    }

    [NotNull]
    public INavigationPoint CreateNavigationPoint([NotNull] FileSystemPath path, TextRange range, [NotNull] string assemblyName, [NotNull] string presentableName)
      => myFileSystemPathNavigator.CreateNavigationPoint(path, range, assemblyName, presentableName);
  }
}
