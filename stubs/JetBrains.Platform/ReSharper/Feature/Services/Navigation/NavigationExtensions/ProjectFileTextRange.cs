// Stand-in for the platform's navigation target that is a range of text in a project file.
using JetBrains.Annotations;
using JetBrains.Application.UI.PopupLayout;
using JetBrains.IDE;
using JetBrains.ProjectModel;
using JetBrains.Util;
using JetBrains.Util.Dotnet.TargetFrameworkIds;

namespace JetBrains.ReSharper.Feature.Services.Navigation.NavigationExtensions
{
  public class ProjectFileTextRange
  {
    public ProjectFileTextRange([NotNull] IProjectFile projectFile, TextRange range, [CanBeNull] TargetFrameworkId targetFrameworkId)
    {
      ProjectFile = projectFile;
      Range = range;
    }

    [NotNull] public IProjectFile ProjectFile { get; }

    public TextRange Range { get; }

    /// <summary>There is no editor here to open the file in.</summary>
    public bool Navigate([CanBeNull] PopupWindowContextSource windowContext, bool activate, TabOptions tabOptions) => false;
  }
}
