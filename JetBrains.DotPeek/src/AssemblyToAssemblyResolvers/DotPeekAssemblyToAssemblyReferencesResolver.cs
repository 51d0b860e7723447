/*
 * Resolves an assembly reference to files in the global assembly cache. Candidates come from both
 * the older cache and the 4.0 cache under the current framework location. Each candidate is kept
 * only if its recorded assembly name equals the reference's simple name, ignoring case.
 */
using System;
using System.Collections.Generic;
using JetBrains.Application.Infra;
using JetBrains.Application.platforms;
using JetBrains.Metadata.Utils;
using JetBrains.ProjectModel.model2.Assemblies.AssemblyToAssemblyResolvers;
using JetBrains.Util;
using JetBrains.Util.Dotnet.MicrosoftDotNet;

namespace JetBrains.DotPeek.AssemblyToAssemblyResolvers
{
  [AssemblyToAssemblyReferencesResolver(10)]
  public class DotPeekAssemblyToAssemblyReferencesResolver : IAssemblyToAssemblyReferencesResolver
  {
    private readonly AssemblyInfoDatabase myAssemblyInfoDatabase;
    private readonly FrameworkLocationService myFrameworkLocationService;

    public DotPeekAssemblyToAssemblyReferencesResolver(IPlatformManager platformManager,
      AssemblyInfoDatabase assemblyInfoDatabase,
      FrameworkLocationService frameworkLocationService)
    {
      myAssemblyInfoDatabase = assemblyInfoDatabase;
      myFrameworkLocationService = frameworkLocationService;
    }

    public IEnumerable<FileSystemPath> ResolveReference(ICollection<FileSystemPath> sourceAssemblyFile,
      AssemblyNameInfo referenceName)
    {
      var candidates = new LocalList<FileSystemPath>();
      candidates.AddRange(DotNetFrameworkGac.GetCandidatesFromGac(referenceName.Name,
        myFrameworkLocationService.Current.Value.GacPath()));
      candidates.AddRange(DotNetFrameworkGac.GetCandidatesFromGac40(referenceName.Name,
        myFrameworkLocationService.Current.Value.GacPath40()));
      // When neither cache has a candidate, a shared empty list is returned and no assembly names
      // are read.
      if (candidates.Count == 0)
        return EmptyList<FileSystemPath>.Instance;

      var result = new List<FileSystemPath>();
      foreach (var candidate in candidates)
      {
        var assemblyName = myAssemblyInfoDatabase.GetAssemblyName(candidate);
        // A candidate whose name cannot be read (null) is dropped. For a reference to System.Xml,
        // a candidate recorded as system.xml is kept, while one with any other name is not.
        if (assemblyName != null && string.Equals(assemblyName.Name, referenceName.Name, StringComparison.OrdinalIgnoreCase))
          result.Add(candidate);
      }

      return result;
    }
  }
}
