/*
 * Answers occurrence-information queries for ProjectAssemblyFileOccurrence by delegating to the
 * occurrence itself. For other occurrence types, most members return null through the safe cast.
 * The merge context falls back to OccurrenceMergeContext.Empty, and the source file pointer is
 * always SourceFilePtr.Fake.
 */
namespace JetBrains.DotPeek.GotoAssembly
{
  using JetBrains.Annotations;
  using JetBrains.Application.Parts;
  using JetBrains.ProjectModel;
  using JetBrains.ReSharper.Feature.Services.Occurrences;
  using JetBrains.ReSharper.Feature.Services.Occurrences.OccurrenceInformation;
  using JetBrains.ReSharper.Psi;
  using JetBrains.ReSharper.Psi.Pointers;
  using JetBrains.Util;

  [SolutionFeaturePart(Instantiation.DemandAnyThreadSafe)]
  public class ProjectAssemblyFileOccurrenceInformationProvider : IOccurrenceInformationProvider
  {
    public IDeclaredElementEnvoy GetTypeMember(IOccurrence occurrence) => (occurrence as ProjectAssemblyFileOccurrence)?.GetTypeMember();
    public IDeclaredElementEnvoy GetTypeElement(IOccurrence occurrence) => (occurrence as ProjectAssemblyFileOccurrence)?.GetTypeElement();
    public IDeclaredElementEnvoy GetNamespace(IOccurrence occurrence) => (occurrence as ProjectAssemblyFileOccurrence)?.GetNamespace();
    /// <summary>
    /// A non-matching occurrence, or a null merge context, yields OccurrenceMergeContext.Empty
    /// rather than null.
    /// </summary>
    public OccurrenceMergeContext GetMergeContext(IOccurrence occurrence) => (occurrence as ProjectAssemblyFileOccurrence)?.MergeContext ?? OccurrenceMergeContext.Empty;
    public TextRange GetTextRange(IOccurrence occurrence) => (occurrence as ProjectAssemblyFileOccurrence).GetTextRange();
    public ProjectModelElementEnvoy GetProjectModelElementEnvoy(IOccurrence occurrence) => (occurrence as ProjectAssemblyFileOccurrence)?.GetProjectModelElementEnvoy();
    /// <summary>
    /// The same Fake pointer is returned for every occurrence, without looking at it.
    /// </summary>
    public SourceFilePtr GetSourceFilePtr(IOccurrence occurrence) => SourceFilePtr.Fake;
    /// <summary>
    /// True only for ProjectAssemblyFileOccurrence instances.
    /// </summary>
    public bool IsApplicable(IOccurrence occurrence) => occurrence is ProjectAssemblyFileOccurrence;
  }
}
