/*
 * Writes a plain-text listing of every assembly in the collection as external sources debug info.
 * Each assembly gets a starred line with its full name and MVID, followed by one indented line per
 * file location.
 */
using System.IO;
using JetBrains.Application.Infra;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.Application;
using JetBrains.ReSharper.Resources.Shell;

namespace JetBrains.DotPeek.Hacks
{
  [SolutionComponent]
  public class AssembliesDump : IExternalSourcesDebugInfoProvider
  {
    private readonly IAssemblyCollection myAssemblyCollection;

    public AssembliesDump(IAssemblyCollection assemblyCollection)
    {
      myAssemblyCollection = assemblyCollection;
    }

    public void Dump(TextWriter sw)
    {
      foreach (var assembly in myAssemblyCollection.GetAllAssemblies())
        using (ReadLockCookie.Create()) {
          sw.WriteLine("* {0} {1}", assembly.FullAssemblyName, assembly.Mvid);
          foreach (var file in assembly.GetFiles())
            sw.WriteLine("  - {0}", file.Location);
        }
    }
  }
}
