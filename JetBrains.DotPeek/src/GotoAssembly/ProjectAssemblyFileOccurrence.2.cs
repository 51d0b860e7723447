using System;
using JetBrains.Annotations;
using JetBrains.Application.UI.PopupLayout;
using JetBrains.IDE;
using JetBrains.Metadata.Reader.API;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.Navigation;
using JetBrains.ReSharper.Feature.Services.Occurrences;
using JetBrains.ReSharper.Feature.Services.Occurrences.OccurrenceInformation;
using JetBrains.ReSharper.Psi;
using JetBrains.Util;

namespace JetBrains.DotPeek.GotoAssembly
{
  /// <summary>
  /// Implements <see cref="IOccurrence"/> interface for a <see cref="IAssemblyFile"/>.
  /// </summary>
  public class ProjectAssemblyFileOccurrence : IOccurrence, INavigatable
  {
    /// <summary>
    /// The envoy holds the element by reference, so it can tell later whether the element is still
    /// valid.
    /// </summary>
    private readonly ProjectModelElementEnvoy myProjectModelElementEnvoy;
    private readonly IAssemblyFile myAssemblyFile;
    private readonly IAssemblyLocation myLocation;

    /// <summary>
    /// Throws ArgumentNullException when the assembly file is null.
    /// </summary>
    public ProjectAssemblyFileOccurrence([NotNull] IAssemblyFile assemblyFile, OccurrencePresentationOptions options)
    {
      if (assemblyFile == null)
        throw new ArgumentNullException("assemblyFile");

      myAssemblyFile = assemblyFile;
      // The location is captured at construction, so ToString shows the path as it was then.
      myLocation = myAssemblyFile.Location;
      // Falls back to the file itself when it has no owning assembly, so the envoy always has a
      // target.
      IProjectModelElement projectModelElement = myAssemblyFile.Assembly ?? (IProjectModelElement)myAssemblyFile;
      myProjectModelElementEnvoy = new ProjectModelElementEnvoy(projectModelElement);
      PresentationOptions = options;
    }

    public ProjectAssemblyFileOccurrence([NotNull] IAssemblyFile assemblyFile) : this(assemblyFile, OccurrencePresentationOptions.DefaultOptions)
    {
    }

    public override string ToString()
    {
      return myLocation.ToString();
    }

    public IAssemblyFile AssemblyFile => myAssemblyFile;

    public TextRange GetTextRange()
    {
      // An assembly file has no text range inside a document.
      return TextRange.InvalidRange;
    }

    public ProjectModelElementEnvoy GetProjectModelElementEnvoy()
    {
      return myProjectModelElementEnvoy;
    }

    /// <summary>
    /// An assembly occurrence has no type member, type or namespace, so each of these returns null.
    /// </summary>
    public DeclaredElementEnvoy<ITypeMember> GetTypeMember()
    {
      return null;
    }

    public DeclaredElementEnvoy<ITypeElement> GetTypeElement()
    {
      return null;
    }

    public DeclaredElementEnvoy<INamespace> GetNamespace()
    {
      return null;
    }

    public ISolution GetSolution()
    {
      return myAssemblyFile.GetSolution();
    }

    /// <summary>
    /// Gets type of occurrence. See <see cref="T:JetBrains.ReSharper.Feature.Services.Occurrences.OccurrenceType" />.
    /// </summary>
    public OccurrenceType OccurrenceType => default(OccurrenceType);

    /// <summary>
    /// Checks whether occurrence is valid. See <see cref="T:JetBrains.ReSharper.Feature.Services.Occurrences.OccurrenceType" />.
    /// </summary>
    public bool IsValid => myProjectModelElementEnvoy.IsValid;

    /// <summary>
    /// Navigates to this item.
    /// </summary>
    /// <returns>
    /// True for successful navigation.
    /// </returns>
    /// <param name="solution">A solution.</param>
    /// <param name="windowContext">A window context.</param><param name="transferFocus">transferFocus=false allows the code to be navigated to without giving focus to the document.</param>
    public bool Navigate(ISolution solution, PopupWindowContextSource windowContext, bool transferFocus, TabOptions tabOptions = TabOptions.ForceNewTab)
    {
      // Fails and returns false when the element is gone or is not an IAssembly, which includes
      // the case where the file itself was used as a fallback.
      var assembly = myProjectModelElementEnvoy.GetValidProjectElement() as IAssembly;
      return assembly != null && assembly.NavigateToAssemblyExplorer(windowContext, transferFocus);
    }

    /// <summary>
    /// Dumps occurrence to string for test purposes.
    /// </summary>
    /// <returns>
    /// The string representation of the occurrences.
    /// </returns>
    public string DumpToString()
    {
      return $"PAFO: {myProjectModelElementEnvoy}";
    }

    /// <summary>
    /// Gets or sets occurrence presentation options.
    /// </summary>
    public OccurrencePresentationOptions PresentationOptions { get; set; }

    /// <summary>
    /// Built lazily on first access and then reused; the initialization is not synchronized.
    /// </summary>
    public OccurrenceMergeContext MergeContext => myMergeContext ?? (myMergeContext = new OccurrenceMergeContext(this));
    private OccurrenceMergeContext myMergeContext;
  }
}
