/*
 * Supplies occurrence information for ProjectAssemblyFileOccurence results. IsApplicable accepts
 * only that type. Each getter forwards to the matching member of the occurrence, and returns null,
 * or OccurenceMergeContext.Empty for the merge context, for any other occurrence type.
 */
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Feature.Services.Occurences;
using JetBrains.ReSharper.Feature.Services.Occurences.OccurenceInformation;
using JetBrains.ReSharper.Psi;
using JetBrains.Util;

namespace JetBrains.DotPeek.GotoAssembly
{
  [SolutionFeaturePart]
  public class ProjectAssemblyFileOccurenceInformationProvider : IOccurenceInformationProvider
  {
    public IDeclaredElementEnvoy GetTypeMember(IOccurence occurence)
    {
      if (occurence is ProjectAssemblyFileOccurence)
        return ((ProjectAssemblyFileOccurence) occurence).GetTypeMember();
      return null;
    }

    public IDeclaredElementEnvoy GetTypeElement(IOccurence occurence)
    {
      if (occurence is ProjectAssemblyFileOccurence)
        return ((ProjectAssemblyFileOccurence) occurence).GetTypeElement();
      return null;
    }

    public IDeclaredElementEnvoy GetNamespace(IOccurence occurence)
    {
      if (occurence is ProjectAssemblyFileOccurence)
        return ((ProjectAssemblyFileOccurence) occurence).GetNamespace();
      return null;
    }

    public OccurenceMergeContext GetMergeContext(IOccurence occurence)
    {
      if (occurence is ProjectAssemblyFileOccurence)
        return ((ProjectAssemblyFileOccurence) occurence).MergeContext;
      // Non-matching occurrences get the empty merge context rather than null.
      return OccurenceMergeContext.Empty;
    }

    /// <summary>
    /// Unlike the other getters this one has no type check; it needs an occurrence that
    /// IsApplicable accepted, because for any other type the as-cast yields null before the call.
    /// </summary>
    public TextRange GetTextRange(IOccurence occurence)
    {
      var projectAssemblyFileOccurence = occurence as ProjectAssemblyFileOccurence;

      return projectAssemblyFileOccurence.GetTextRange();
    }

    public ProjectModelElementEnvoy GetProjectModelElementEnvoy(IOccurence occurence)
    {
      if (occurence is ProjectAssemblyFileOccurence)
        return ((ProjectAssemblyFileOccurence) occurence).GetProjectModelElementEnvoy();
      return null;
    }

    /// <summary>
    /// This is the only type test the callers get, and it is the same test each getter repeats.
    /// </summary>
    public bool IsApplicable(IOccurence occurence)
    {
      return occurence is ProjectAssemblyFileOccurence;
    }
  }
}
