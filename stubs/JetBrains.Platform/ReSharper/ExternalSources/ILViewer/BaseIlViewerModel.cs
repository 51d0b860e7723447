// Stand-in for the platform's model of the IL viewer: it writes the IL of a compiled type or member, through ICSharpCode.Decompiler's
// disassembler and with the translator options as the viewer's transformer changes them, into a file that the viewer's tool window
// shows in the editor of the solution's IL text control creator. The program's model derives from it and turns keyword highlighting off.
using System;
using System.IO;
using System.Reflection.Metadata;
using System.Threading;
using ICSharpCode.Decompiler;
using ICSharpCode.Decompiler.Disassembler;
using JetBrains.Annotations;
using JetBrains.Application.Parts;
using JetBrains.Application.Threading;
using JetBrains.DataFlow;
using JetBrains.DocumentManagers;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.ExternalSources.ILViewer.Highlighting;
using JetBrains.ReSharper.Feature.Services.ExternalSources.Utils;
using JetBrains.ReSharper.ExternalSources.MetadataViewer;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Impl;
using JetBrains.TextControl;
using JetBrains.UI.ToolWindowManagement;
using JetBrains.Util;

namespace JetBrains.ReSharper.ExternalSources.ILViewer
{
  public abstract class BaseIlViewerModel
  {
    private readonly ISolution mySolution;
    private readonly ILazy<ToolWindowManager> myToolWindowManager;
    private readonly SequentialLifetimes myShownFile;

    protected BaseIlViewerModel([NotNull] ISolution solution, [NotNull] DocumentManager documentManager, [NotNull] ITextControlManager textControlManager,
      [NotNull] IShellLocks shellLocks, [NotNull] ILazy<ToolWindowManager> toolWindowManager, [NotNull] IlSynchronizationHighlightingManager highlightingManager,
      [NotNull] IRunningDocuments runningDocuments)
    {
      mySolution = solution;
      myToolWindowManager = toolWindowManager;
      myShownFile = new SequentialLifetimes(solution.GetLifetime());
    }

    protected virtual bool IsKeywordsHighlightingNeeded([NotNull] IProjectFile projectFile) => true;

    /// <summary>Writes the IL of the element to a file of the IL viewer, shows the file in the viewer's tool window, and gives it.</summary>
    [NotNull]
    public FileSystemPath ShowIl([NotNull] ICompiledElement element)
    {
      var entity = ((MetadataTypeMember) element).Entity;
      var module = entity.ParentModule.MetadataFile;
      var options = mySolution.GetComponent<IlViewerTranslatorOptionsTransformer>().Transform(mySolution.GetComponent<TranslatorOptions>().GetOptions());
      var output = new PlainTextOutput();
      // The disassembler quotes a name that an IL identifier can't hold, so there is nothing for ReplaceInvalidCharactersInIdentifiers to change.
      var disassembler = new ReflectionDisassembler(output, CancellationToken.None) { ShowMetadataTokens = options.ShowMetadataTokenValues };
      var handle = entity.MetadataToken;
      switch (handle.Kind)
      {
        case HandleKind.TypeDefinition: disassembler.DisassembleType(module, (TypeDefinitionHandle) handle); break;
        case HandleKind.MethodDefinition: disassembler.DisassembleMethod(module, (MethodDefinitionHandle) handle); break;
        case HandleKind.FieldDefinition: disassembler.DisassembleField(module, (FieldDefinitionHandle) handle); break;
        case HandleKind.PropertyDefinition: disassembler.DisassembleProperty(module, (PropertyDefinitionHandle) handle); break;
        case HandleKind.EventDefinition: disassembler.DisassembleEvent(module, (EventDefinitionHandle) handle); break;
        default: throw new ArgumentException("No IL for " + element, nameof(element));
      }
      var file = FileSystemPath.Parse(Path.Combine(Path.GetTempPath(), "IlViewer", Path.GetFileName(entity.ParentModule.AssemblyName), EscapingFileNameUtil.EscapeFileName(entity.FullName) + ".il"));
      file.Directory.CreateDirectory();
      file.WriteAllText(output.ToString());

      var window = myToolWindowManager.GetValueSync().Classes[mySolution.GetComponent<IlViewerToolWindowDescriptor>()];
      window.RegisterInstance(myShownFile.Next(), "IL Viewer", null, (lifetime, instance) =>
        mySolution.GetComponent<IlTextControlCreator>().CreateTextControl(file, lifetime, out var textControl));
      window.Show();
      return file;
    }
  }
}
