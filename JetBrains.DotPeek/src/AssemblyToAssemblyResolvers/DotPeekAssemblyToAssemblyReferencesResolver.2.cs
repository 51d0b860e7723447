using JetBrains.Application.Components;
using JetBrains.Application.Infra;
using JetBrains.Application.UI.Tray;
using JetBrains.Lifetimes;
using JetBrains.Metadata.Utils;
using JetBrains.ProjectModel.Assemblies.Impl;
using JetBrains.ProjectModel.model2.Assemblies.AssemblyToAssemblyResolvers;
using JetBrains.ProjectModel.Platforms;
using JetBrains.Util;
using JetBrains.Util.Dotnet.MicrosoftDotNet;
using System;
using System.Collections.Generic;
using System.Linq;

namespace JetBrains.DotPeek.AssemblyToAssemblyResolvers
{
  /// <summary>
  /// Registered as an assembly-to-assembly resolver with order 10; it only looks in the GAC and
  /// never consults the source assembly's location.
  /// </summary>
  [AssemblyToAssemblyReferencesResolver(10)]
  public class DotPeekAssemblyToAssemblyReferencesResolver : IAssemblyToAssemblyReferencesResolver
  {
    private readonly AssemblyInfoDatabase myAssemblyInfoDatabase;
    private readonly FrameworkLocationService myFrameworkLocationService;

    public DotPeekAssemblyToAssemblyReferencesResolver(IPlatformManager platformManager,
      AssemblyInfoDatabase assemblyInfoDatabase, FrameworkLocationService frameworkLocationService)
    {
      myAssemblyInfoDatabase = assemblyInfoDatabase;
      myFrameworkLocationService = frameworkLocationService;
    }

    public IEnumerable<VirtualFileSystemPath> ResolveReference(ICollection<VirtualFileSystemPath> sourceAssemblyFile,
      AssemblyNameInfo referenceName)
    {
      var candidates = new LocalList<VirtualFileSystemPath>();
      // Both the pre-4.0 GAC and the 4.0 GAC are searched, so one name can yield candidates from
      // each.
      candidates.AddRange(DotNetFrameworkGac.GetCandidatesFromGac(referenceName.Name,
        myFrameworkLocationService.Current.Value.GacPath()));
      candidates.AddRange(DotNetFrameworkGac.GetCandidatesFromGac40(referenceName.Name,
        myFrameworkLocationService.Current.Value.GacPath40()));

      // There are no chances to resolve reference, without a special component, immediately return
      if (candidates.Count == 0) return EmptyList<VirtualFileSystemPath>.Instance;

      // We have several files and we should check aren't there any real assembly names diff
      // from referenceName (gac reference name) and filter all fake assemblies.
      // For example, previously it was: UIAutomationTypes - PresentationUI, Reactive.Core - System
      var result = new List<VirtualFileSystemPath>();
      foreach (var candidate in candidates)
      {
        // The GAC folder name is not trusted; the name read from each file's metadata decides
        // whether the candidate stays.
        var assemblyName = myAssemblyInfoDatabase.GetAssemblyName(candidate);

        // A candidate whose name cannot be read is dropped rather than kept as a guess.
        if (assemblyName == null) continue;
        
        // Names are compared ignoring case, so a reference to "system.core" still matches
        // "System.Core"; version and key are not compared here.
        if (string.Equals(assemblyName.Name, referenceName.Name, StringComparison.OrdinalIgnoreCase))
          result.Add(candidate);
      }

      // May be empty even when candidates existed, if every file's real name differed from the
      // reference.
      return result;
    }
  }
}
