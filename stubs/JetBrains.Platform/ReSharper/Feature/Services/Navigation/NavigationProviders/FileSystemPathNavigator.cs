// Stand-in for the platform's navigator to files: a navigation point opens a file in the solution's editor manager, the caret at a range.
using JetBrains.Annotations;
using JetBrains.IDE;
using JetBrains.ProjectModel;
using JetBrains.TextControl;
using JetBrains.Util;

namespace JetBrains.ReSharper.Feature.Services.Navigation.NavigationProviders
{
  [SolutionComponent]
  public class FileSystemPathNavigator
  {
    private readonly ISolution mySolution;

    public FileSystemPathNavigator([NotNull] ISolution solution) { mySolution = solution; }

    [NotNull]
    public INavigationPoint CreateNavigationPoint([NotNull] FileSystemPath path, TextRange range, [NotNull] string name, [NotNull] string presentableName)
      => new FileNavigationPoint(mySolution, path, range);

    public class FileNavigationPoint : INavigationPoint
    {
      private readonly ISolution mySolution;

      public FileNavigationPoint([NotNull] ISolution solution, [NotNull] FileSystemPath path, TextRange range)
      {
        mySolution = solution;
        Path = path;
        Range = range;
      }

      [NotNull] public FileSystemPath Path { get; }
      public TextRange Range { get; }

      /// <summary>
      /// Opens the file in the editor manager, the caret at the start of the range when it has one. False where the solution
      /// has no editor manager (it needs WPF) or the file opens in no text control.
      /// </summary>
      public bool Navigate(NavigationOptions options)
      {
        var textControl = mySolution.TryGetComponent<IEditorManager>()?.OpenFile(Path, options.Activate, TabOptions.Default);
        if (textControl != null && Range.StartOffset >= 0)
          textControl.Caret.MoveTo(new TextControlPos(textControl.Document, Range.StartOffset), CaretVisualPlacement.Generic);
        return textControl != null;
      }
    }
  }
}
