// Stand-in for the platform's registry of the files related to a file (its designer, its code-behind).
using JetBrains.Application;

namespace JetBrains.ReSharper.Features.Navigation.Core.Navigation.GoToRelated
{
  [ShellComponent]
  public class RelatedFilesManager
  {
  }
}
