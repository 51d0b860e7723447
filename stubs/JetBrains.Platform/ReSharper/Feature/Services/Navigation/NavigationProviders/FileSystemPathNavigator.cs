// Stand-in for the platform's navigator to files: a navigation point opens a file at a range.
using JetBrains.Annotations;
using JetBrains.ProjectModel;
using JetBrains.Util;

namespace JetBrains.ReSharper.Feature.Services.Navigation.NavigationProviders
{
  [SolutionComponent]
  public class FileSystemPathNavigator
  {
    [NotNull]
    public INavigationPoint CreateNavigationPoint([NotNull] FileSystemPath path, TextRange range, [NotNull] string name, [NotNull] string presentableName)
      => new FileNavigationPoint(path, range);

    public class FileNavigationPoint : INavigationPoint
    {
      public FileNavigationPoint([NotNull] FileSystemPath path, TextRange range)
      {
        Path = path;
        Range = range;
      }

      [NotNull] public FileSystemPath Path { get; }
      public TextRange Range { get; }

      /// <summary>There is no editor to open the file in here.</summary>
      public bool Navigate(NavigationOptions options) => false;
    }
  }
}
