/*
 * Pairs an assembly with one of its manifest resources; ResxNavigationProvider and
 * ResourceNavigationProvider both list this type as a navigation target. The constructor is the
 * only place either value is set.
 */
using JetBrains.Metadata.Reader.API;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;

namespace JetBrains.DotPeek.Features.Resources
{
  public class ManifestResourceData
  {
    public ManifestResourceData(IAssembly assembly, IManifestResourceDisposition manifestResourceDisposition)
    {
      Assembly = assembly;
      ManifestResourceDisposition = manifestResourceDisposition;
    }

    public IAssembly Assembly { get; private set; }
    public IManifestResourceDisposition ManifestResourceDisposition { get; private set; }
  }
}
