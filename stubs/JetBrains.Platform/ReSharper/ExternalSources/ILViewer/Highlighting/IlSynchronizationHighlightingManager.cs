// Stand-in for the platform's highlighting of the IL that matches the code at the caret (the stand-in highlights nothing).
using JetBrains.ProjectModel;

namespace JetBrains.ReSharper.ExternalSources.ILViewer.Highlighting
{
  [SolutionComponent]
  public class IlSynchronizationHighlightingManager
  {
  }
}
