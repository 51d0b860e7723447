/*
 * Gets or creates the project file's document, hands it with the window frame to the syntax-editor
 * text control creator, and returns the control's WPF element; because it accepts any file, the
 * editor factory manager asks it after every other factory.
 */
using JetBrains.DataFlow;
using JetBrains.DocumentManagers;
using JetBrains.ProjectModel;
using JetBrains.Standalone.TextControl.TextControl;
using JetBrains.TextControl;
using JetBrains.UI.CrossFramework;
using JetBrains.UI.WindowManagement;

namespace JetBrains.Standalone.Ide.Editors
{
  /// <summary>
  /// The editor of a text file: a syntax-editor text control over the file's document, ended with the editor's lifetime.
  /// </summary>
  [SolutionComponent]
  public class TextEditorFactory : IEditorFactory
  {
    private readonly DocumentManager myDocumentManager;
    private readonly SyntaxEditorTextControlCreator mySyntaxEditorTextControlCreator;

    public TextEditorFactory(DocumentManager documentManager, SyntaxEditorTextControlCreator syntaxEditorTextControlCreator)
    {
      myDocumentManager = documentManager;
      mySyntaxEditorTextControlCreator = syntaxEditorTextControlCreator;
    }

    public EitherControl CreateEditor(Lifetime lifetime, IProjectFile projectFile, WindowFrame windowFrame)
    {
      // GetOrCreate returns the document the manager already holds for this file when there is
      // one, so the editor works on that same text.
      var document = myDocumentManager.GetOrCreateDocument(projectFile);
      // The WPF variant is requested because its Element is what gets returned as the
      // EitherControl.
      var textControl = mySyntaxEditorTextControlCreator.CreateTextControl<IWpfTextControl>(lifetime, new CreateWpfTextControlParams(document, windowFrame));
      return textControl.Element;
    }
  }
}
