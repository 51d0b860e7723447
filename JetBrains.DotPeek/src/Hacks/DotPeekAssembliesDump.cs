using System.IO;
using JetBrains.Annotations;
using JetBrains.Application.Infra;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.ReSharper.Resources.Shell;
using JetBrains.Util;

namespace JetBrains.DotPeek.Hacks
{
  /// <summary>
  /// Adds some more details to the Internal mode dump, in order to more easily diagnose problems with assembly loading
  /// </summary>
  [SolutionComponent]
  public class DotPeekAssembliesDump : IExternalSourcesDebugInfoProvider
  {
    [NotNull] private readonly IAssemblyCollection myAssemblyCollection;

    public DotPeekAssembliesDump([NotNull] IAssemblyCollection assemblyCollection)
    {
      myAssemblyCollection = assemblyCollection;
    }

    /// <summary>
    /// Writes one "* name id" line per assembly followed by one indented "  - path" line for each
    /// of its files.
    /// </summary>
    public void Dump(TextWriter sw)
    {
      foreach (var assembly in myAssemblyCollection.GetAllAssemblies())
      {
        // The read lock is taken per assembly rather than around the whole loop, so each hold
        // lasts only while one assembly and its files are read.
        using (ReadLockCookie.Create())
        {
          sw.WriteLine("* {0} {1}", assembly.FullAssemblyName, assembly.Id);
          foreach (var assemblyFile in assembly.GetFiles())
            sw.WriteLine("  - {0}", assemblyFile.Location.ToString());
        }
      }
    }
  }
}
