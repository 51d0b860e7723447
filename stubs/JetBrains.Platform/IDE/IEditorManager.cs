// Stand-in for the platform's editor manager: opens files in editor tabs.
using JetBrains.Annotations;
using JetBrains.TextControl;
using JetBrains.Util;

namespace JetBrains.IDE
{
  public interface IEditorManager
  {
    /// <summary>The file's editor, opened or brought forward; null when it has no text control.</summary>
    [CanBeNull] ITextControl OpenFile([NotNull] FileSystemPath fileName, bool activate, TabOptions tabOptions);
  }
}
