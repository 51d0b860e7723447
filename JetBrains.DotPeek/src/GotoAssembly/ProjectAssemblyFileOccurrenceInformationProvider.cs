/*
 * Answers occurrence-information queries for ProjectAssemblyFileOccurrence by casting the
 * occurrence and delegating to its own methods. IsApplicable selects the occurrences this provider
 * handles. For any other occurrence type, the envoy getters return null and the merge context
 * falls back to OccurrenceMergeContext.Empty.
 */
using JetBrains.ReSharper.Feature.Services.Occurrences.OccurrenceInformation;
using JetBrains.ReSharper.Feature.Services.Occurrences;
using JetBrains.ReSharper.Psi;
using JetBrains.ProjectModel;
using JetBrains.Util;

namespace JetBrains.DotPeek.GotoAssembly
{
  [SolutionFeaturePart]
  public class ProjectAssemblyFileOccurrenceInformationProvider : IOccurrenceInformationProvider
  {
    /// <summary>
    /// Each getter re-casts the occurrence with as, so the provider keeps no state between calls.
    /// </summary>
    public IDeclaredElementEnvoy GetTypeMember(IOccurrence occurrence)
    {
      var projectOccurrence = occurrence as ProjectAssemblyFileOccurrence;
      if (projectOccurrence != null) return projectOccurrence.GetTypeMember();
      return null;
    }

    public IDeclaredElementEnvoy GetTypeElement(IOccurrence occurrence)
    {
      var projectOccurrence = occurrence as ProjectAssemblyFileOccurrence;
      if (projectOccurrence != null) return projectOccurrence.GetTypeElement();
      return null;
    }

    public IDeclaredElementEnvoy GetNamespace(IOccurrence occurrence)
    {
      var projectOccurrence = occurrence as ProjectAssemblyFileOccurrence;
      if (projectOccurrence != null) return projectOccurrence.GetNamespace();
      return null;
    }

    public OccurrenceMergeContext GetMergeContext(IOccurrence occurrence)
    {
      var projectOccurrence = occurrence as ProjectAssemblyFileOccurrence;
      if (projectOccurrence != null) return projectOccurrence.MergeContext;
      return OccurrenceMergeContext.Empty;
    }

    public TextRange GetTextRange(IOccurrence occurrence)
    {
      var projectOccurrence = occurrence as ProjectAssemblyFileOccurrence;
      return projectOccurrence.GetTextRange();
    }

    public ProjectModelElementEnvoy GetProjectModelElementEnvoy(IOccurrence occurrence)
    {
      var projectOccurrence = occurrence as ProjectAssemblyFileOccurrence;
      if (projectOccurrence != null) return projectOccurrence.GetProjectModelElementEnvoy();
      return null;
    }

    public bool IsApplicable(IOccurrence occurrence)
    {
      // This uses the same type test that each getter applies through its as-cast, so both agree
      // on which occurrences belong here.
      return occurrence is ProjectAssemblyFileOccurrence;
    }
  }
}
