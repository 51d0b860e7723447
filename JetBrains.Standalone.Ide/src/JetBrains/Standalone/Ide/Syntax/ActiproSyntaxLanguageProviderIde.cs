/*
 * Picks the syntax language for a document. The document is looked up in every open solution's
 * document manager. When it maps to a project file, the language comes from the per-file-type
 * provider for that file's language type. Otherwise the base provider's language is used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ActiproSoftware.Text;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.DataFlow;
using JetBrains.DocumentManagers;
using JetBrains.DocumentModel;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.FileTypes;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.Threading;
using JetBrains.Util;

namespace JetBrains.Standalone.Ide.Syntax
{
  [ShellComponent]
  public class ActiproSyntaxLanguageProviderIde : TextControl.Services.Syntax.ActiproSyntaxLanguageProvider
  {
    private readonly IEnumerable<ISolution> myEnumSolutions;
    private readonly ProjectFileTypeServices myProjectFileTypeServices;

    public ActiproSyntaxLanguageProviderIde(
      Lifetime lifetime,
      IViewable<TextControl.Services.Syntax.ISyntaxLanguageServiceProvider> viewProviders,
      IEnumerable<TextControl.Services.Syntax.ISyntaxLanguageServiceProvider> enumProviders,
      ProjectFileTypeServices projectFileTypeServices, IThreading threading,
      SolutionsManager solutionsManager)
      : base(lifetime, viewProviders, enumProviders, threading)
    {
      myProjectFileTypeServices = projectFileTypeServices;
      // A live view of the open solutions over this component's lifetime, so solutions opened
      // later are included in lookups.
      myEnumSolutions = solutionsManager.Solutions.ToLiveEnumerable(lifetime);
    }

    public override ISyntaxLanguage GetLanguage([NotNull] IDocument document)
    {
      if (document == null)
        throw new ArgumentNullException("document");
      // Solutions without a DocumentManager and managers that do not know the document are
      // skipped. SingleOrDefault throws if two solutions both map the document to a project file.
      var projectFile = myEnumSolutions
              .SelectNotNull(sol => sol.TryGetComponent<DocumentManager>())
              .SelectNotNull(docman => docman.TryGetProjectFile(document))
              .SingleOrDefault();
      return projectFile == null
        ? base.GetLanguage(document)
        : myProjectFileTypeServices.GetService<ActiproSyntaxLanguagePerProjectFileTypeProvider>(projectFile.LanguageType).GetLanguage();
    }
  }
}
