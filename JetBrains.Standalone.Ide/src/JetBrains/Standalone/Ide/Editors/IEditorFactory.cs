/*
 * Defines how an editor control is produced for one project file shown in a window frame.
 */
using JetBrains.DataFlow;
using JetBrains.ProjectModel;
using JetBrains.UI.CrossFramework;
using JetBrains.UI.WindowManagement;

namespace JetBrains.Standalone.Ide.Editors
{
  public interface IEditorFactory
  {
    /// <summary>
    /// The created control is returned as an EitherControl.
    /// </summary>
    EitherControl CreateEditor(Lifetime lifetime, IProjectFile projectFile, WindowFrame windowFrame);
  }
}
