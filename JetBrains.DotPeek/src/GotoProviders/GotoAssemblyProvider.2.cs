/*
 * Finds assemblies for the go-to-assembly search in two phases. FindMatchingInfos matches the
 * pattern against assembly names; if none match, it tries the file name of each assembly's first
 * file. GetOccurrencesByMatchingInfo turns a chosen identifier back into occurrences by comparing
 * it with both kinds of name.
 */
using JetBrains.Application;
using JetBrains.Application.Parts;
using JetBrains.Application.Threading;
using JetBrains.Application.UI.Utils;
using JetBrains.DotPeek.GotoAssembly;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.ReSharper.Feature.Services.Navigation.Goto.Misc;
using JetBrains.ReSharper.Feature.Services.Navigation.Goto.ProvidersAPI;
using JetBrains.ReSharper.Feature.Services.Occurrences;
using JetBrains.ReSharper.Features.Navigation.Goto.GotoProviders;
using JetBrains.ReSharper.Resources.Shell;
using JetBrains.Text;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Util;

namespace JetBrains.DotPeek.GotoProviders
{
  [ShellFeaturePart(Instantiation.DemandAnyThreadUnsafe)]
  public class GotoAssemblyProvider : GotoFileProvider
  {
    public GotoAssemblyProvider(IShellLocks locks) : base(locks)
    {
    }

    /// <summary>
    /// Records a match that uses the name itself as identifier. Equal names from different
    /// assemblies each add an entry, so duplicates are possible.
    /// </summary>
    private void AddIfMatch(string name, ICollection<MatchingInfo> list, IIdentifierMatcher matcher)
    {
      if (matcher.Matches(name))
        list.Add(new MatchingInfo(matcher, name, true));
    }

    public override IEnumerable<MatchingInfo> FindMatchingInfos(IIdentifierMatcher matcher, INavigationScope scope, GotoContext gotoContext)
    {
      // If an interruption is already pending, a shared empty list is returned without scanning.
      if (Interruption.Current.Check())
        return EmptyList<MatchingInfo>.InstanceList;

      var list = new List<MatchingInfo>();

      foreach (var assembly in scope.GetSolution().GetAllAssemblies())
        this.AddIfMatch(assembly.Name, list, matcher);

      // Assembly-name matches take priority. For example, if the pattern matches one assembly
      // name, that single entry is returned and file names are never checked.
      if (list.Count > 0)
        return list;

      // The fallback pass reads each assembly's files inside a read lock.
      using (ReadLockCookie.Create())
      {
        foreach (var assembly in scope.GetSolution().GetAllAssemblies())
        {
          // Only the first file of each assembly is considered; assemblies with no files are
          // skipped.
          var assemblyFile = assembly.GetFiles().FirstOrDefault();

          if (assemblyFile != null)
            this.AddIfMatch(assemblyFile.Location.Name, list, matcher);
        }
      }
      return list;
    }

    public override IEnumerable<IOccurrence> GetOccurrencesByMatchingInfo(MatchingInfo navigationInfo, INavigationScope scope, GotoContext gotoContext)
    {
      var list = new List<IOccurrence>(1);

      using (ReadLockCookie.Create())
      {
        foreach (var assembly in scope.GetSolution().GetAllAssemblies())
        {
          var assemblyFile = assembly.GetFiles().FirstOrDefault();

          if (assemblyFile != null)
          {
            // Matching either the assembly name or the file name yields an occurrence for that
            // first file. The same identifier in several assemblies therefore gives several
            // occurrences.
            if (assembly.Name == navigationInfo.Identifier || assemblyFile.Location.Name == navigationInfo.Identifier)
              list.Add(new ProjectAssemblyFileOccurrence(assemblyFile));
          }
        }
      }

      // An empty list means no assembly with at least one file carried that identifier.
      return list;
    }
  }
}
