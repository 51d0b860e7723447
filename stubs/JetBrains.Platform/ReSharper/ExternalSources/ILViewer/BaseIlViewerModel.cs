// Stand-in for the platform's model of the IL viewer: it writes the IL of a compiled type or member into the file that the
// viewer's editor (IlTextControlCreator) shows; the IL comes from ICSharpCode.Decompiler's disassembler.
using System;
using System.IO;
using System.Reflection.Metadata;
using System.Threading;
using ICSharpCode.Decompiler;
using ICSharpCode.Decompiler.Disassembler;
using JetBrains.Annotations;
using JetBrains.Application.Parts;
using JetBrains.Application.Threading;
using JetBrains.DocumentManagers;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.ExternalSources.ILViewer.Highlighting;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Impl;
using JetBrains.TextControl;
using JetBrains.UI.ToolWindowManagement;
using JetBrains.Util;

namespace JetBrains.ReSharper.ExternalSources.ILViewer
{
  public abstract class BaseIlViewerModel
  {
    protected BaseIlViewerModel([NotNull] ISolution solution, [NotNull] DocumentManager documentManager, [NotNull] ITextControlManager textControlManager,
      [NotNull] IShellLocks shellLocks, [NotNull] ILazy<ToolWindowManager> toolWindowManager, [NotNull] IlSynchronizationHighlightingManager highlightingManager,
      [NotNull] IRunningDocuments runningDocuments)
    {
    }

    protected virtual bool IsKeywordsHighlightingNeeded([NotNull] IProjectFile projectFile) => true;

    /// <summary>Writes the IL of the element to a file of the IL viewer and gives the file.</summary>
    [NotNull]
    public FileSystemPath ShowIl([NotNull] ICompiledElement element)
    {
      var entity = ((MetadataTypeMember) element).Entity;
      var module = entity.ParentModule.MetadataFile;
      var output = new PlainTextOutput();
      var disassembler = new ReflectionDisassembler(output, CancellationToken.None);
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
      var file = FileSystemPath.Parse(Path.Combine(Path.GetTempPath(), "IlViewer", Path.GetFileName(entity.ParentModule.AssemblyName), entity.Name + ".il"));
      file.Directory.CreateDirectory();
      file.WriteAllText(output.ToString());
      return file;
    }
  }
}
