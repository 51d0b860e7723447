/*
 * Wraps an assembly file found by a search as a search result that can be navigated to, so
 * choosing it opens the assembly in the assembly explorer. The constructor captures the file's
 * location for display and an envoy for the file's assembly, falling back to the file itself when
 * there is no assembly. Validity, the project element lookup and navigation all go through that
 * one envoy. The result has no text span or declared-element context, so those queries return an
 * invalid range or null.
 */
using System;
using JetBrains.Application.UI.PopupLayout;
using JetBrains.IDE;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.Navigation;
using JetBrains.ReSharper.Feature.Services.Occurrences;
using JetBrains.ReSharper.Feature.Services.Occurrences.OccurrenceInformation;
using JetBrains.ReSharper.Psi;
using JetBrains.Util;
using JetBrains.Util.Dotnet.TargetFrameworkIds;

namespace JetBrains.DotPeek.GotoAssembly
{
  public class ProjectAssemblyFileOccurrence : IOccurrence, INavigatable
  {
    private readonly ProjectModelElementEnvoy myProjectModelElementEnvoy;
    private readonly IAssemblyFile myAssemblyFile;
    private readonly FileSystemPath myLocation;
    private OccurrenceMergeContext myMergeContext;

    public ProjectAssemblyFileOccurrence(
      IAssemblyFile assemblyFile)
      : this(assemblyFile, OccurrencePresentationOptions.DefaultOptions)
    {
    }

    public ProjectAssemblyFileOccurrence(
      IAssemblyFile assemblyFile,
      OccurrencePresentationOptions options)
    {
      if (assemblyFile == null)
        throw new ArgumentNullException(nameof (assemblyFile));
      this.myAssemblyFile = assemblyFile;
      this.myLocation = this.myAssemblyFile.Location;
      // The containing assembly is preferred because Navigate only succeeds when the envoy
      // resolves to an IAssembly.
      this.myProjectModelElementEnvoy = new ProjectModelElementEnvoy((IProjectModelElement) this.myAssemblyFile.Assembly ?? (IProjectModelElement) this.myAssemblyFile, (TargetFrameworkId) null);
      this.PresentationOptions = options;
    }

    public override string ToString() => this.myLocation.FullPath;

    public IAssemblyFile AssemblyFile => this.myAssemblyFile;

    /// <summary>
    /// The occurrence stands for a whole file rather than a span of text, so no valid range exists.
    /// </summary>
    public TextRange GetTextRange() => TextRange.InvalidRange;

    public ProjectModelElementEnvoy GetProjectModelElementEnvoy() => this.myProjectModelElementEnvoy;

    public DeclaredElementEnvoy<ITypeMember> GetTypeMember() => (DeclaredElementEnvoy<ITypeMember>) null;

    public DeclaredElementEnvoy<ITypeElement> GetTypeElement() => (DeclaredElementEnvoy<ITypeElement>) null;

    public DeclaredElementEnvoy<INamespace> GetNamespace() => (DeclaredElementEnvoy<INamespace>) null;

    public ISolution GetSolution() => this.myAssemblyFile.GetSolution();

    public OccurrenceType OccurrenceType => OccurrenceType.Occurrence;

    public bool IsValid => this.myProjectModelElementEnvoy.IsValid;

    public bool Navigate(
      ISolution solution,
      PopupWindowContextSource windowContext,
      bool transferFocus,
      TabOptions tabOptions = TabOptions.Default)
    {
      // Returns false without navigating when the envoy no longer yields a valid element, or
      // yields one that is not an assembly.
      return this.myProjectModelElementEnvoy.GetValidProjectElement() is IAssembly validProjectElement && AssemblyExplorerNavigationExtensions.NavigateToAssemblyExplorer(validProjectElement, windowContext, transferFocus);
    }

    public string DumpToString() => string.Format("PAFO: {0}", (object) this.myProjectModelElementEnvoy);

    public OccurrencePresentationOptions PresentationOptions { get; set; }

    /// <summary>
    /// Created on first access and then reused, so every caller gets the same merge context keyed
    /// on this occurrence.
    /// </summary>
    public OccurrenceMergeContext MergeContext => this.myMergeContext ?? (this.myMergeContext = new OccurrenceMergeContext((object) this));
  }
}
