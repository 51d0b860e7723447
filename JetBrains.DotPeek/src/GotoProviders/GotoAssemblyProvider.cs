/*
 * Feeds assembly matches into a file-style goto popup in two phases. FindMatchingInfos first
 * matches assembly names; only if none match does it retry, under a read lock, with the file name
 * of each assembly's first file. GetOccurrencesByMatchingInfo then maps the chosen identifier back
 * to assemblies by comparing it with either name, and produces ProjectAssemblyFileOccurrence
 * objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Application;
using JetBrains.Application.Threading;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Feature.Services.Navigation.Goto.Misc;
using JetBrains.ReSharper.Feature.Services.Navigation.Goto.ProvidersAPI;
using JetBrains.ReSharper.Feature.Services.Occurrences;
using JetBrains.ReSharper.Features.Navigation.Goto.GotoProviders;
using JetBrains.ReSharper.Resources.Shell;
using JetBrains.Text;
using JetBrains.Util;

namespace JetBrains.DotPeek.GotoProviders
{
  [ShellFeaturePart]
  public class GotoAssemblyProvider : GotoFileProvider
  {
    public GotoAssemblyProvider(IShellLocks locks)
      : base(locks)
    {
    }

    private void AddIfMatch(string name, ICollection<MatchingInfo> list, IIdentifierMatcher matcher)
    {
      if (matcher.Matches(name)) list.Add(new MatchingInfo(matcher, name, true));
    }

    public override IEnumerable<MatchingInfo> FindMatchingInfos(IIdentifierMatcher matcher, INavigationScope scope,
      GotoContext gotoContext, Func<bool> checkForInterrupt)
    {
      // An interruption is checked only once, before scanning, and returns an empty list; the
      // loops never check again.
      if (checkForInterrupt())
        return EmptyList<MatchingInfo>.InstanceList;

      var list = new List<MatchingInfo>();
      foreach (var assembly in scope.GetSolution().GetAllAssemblies()) AddIfMatch(assembly.Name, list, matcher);

      // If any assembly name matched, file names are never tried, so the result holds names only.
      // For example, two assemblies matching by name give two entries even if their files would
      // match as well.
      if (list.Count > 0)
        return list;

      using (ReadLockCookie.Create())
      {
        foreach (var assembly in scope.GetSolution().GetAllAssemblies())
        {
          var assemblyFile = assembly.GetFiles().FirstOrDefault();
          if (assemblyFile != null) AddIfMatch(assemblyFile.Location.Name, list, matcher);
        }
      }

      return list;
    }

    public override IEnumerable<IOccurrence> GetOccurrencesByMatchingInfo(MatchingInfo navigationInfo,
      INavigationScope scope, GotoContext gotoContext, Func<bool> checkForInterrupt)
    {
      var occurrences = new List<IOccurrence>(1);
      using (ReadLockCookie.Create())
      {
        foreach (var assembly in scope.GetSolution().GetAllAssemblies())
        {
          var assemblyFile = assembly.GetFiles().FirstOrDefault();
          if (assemblyFile != null)
          {
            // An assembly counts if its name or its first file's name equals the identifier
            // exactly. Assemblies with no files are skipped even when their name matches.
            if (assembly.Name == navigationInfo.Identifier || assemblyFile.Location.Name == navigationInfo.Identifier)
              occurrences.Add(new GotoAssembly.ProjectAssemblyFileOccurrence(assemblyFile));
          }
        }
      }

      return occurrences;
    }
  }
}
