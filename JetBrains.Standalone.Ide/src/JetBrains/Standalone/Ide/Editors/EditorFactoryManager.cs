using System.Collections.Generic;
using System.Linq;
using JetBrains.DataFlow;
using JetBrains.ProjectModel;
using JetBrains.UI.CrossFramework;
using JetBrains.UI.WindowManagement;

namespace JetBrains.Standalone.Ide.Editors
{
  /// <summary>
  /// Makes the editor of a project file: the first editor factory that has one for the file wins.
  /// </summary>
  [SolutionComponent]
  public class EditorFactoryManager
  {
    private readonly IEnumerable<IEditorFactory> myEditorFactories;

    public EditorFactoryManager(IEnumerable<IEditorFactory> editorFactories)
    {
      myEditorFactories = editorFactories;
    }

    public EitherControl CreateEditor(Lifetime lifetime, IProjectFile projectFile, WindowFrame windowFrame)
    {
      // The text editor, which takes any file, is asked last.
      return myEditorFactories.OrderBy(factory => factory is TextEditorFactory).Select(factory => factory.CreateEditor(lifetime, projectFile, windowFrame)).FirstOrDefault(editor => editor != null);
    }
  }
}
