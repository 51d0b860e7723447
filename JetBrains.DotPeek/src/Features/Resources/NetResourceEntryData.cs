/*
 * Holds one named entry inside a .resources blob, together with the manifest resource that
 * contains it and the owning assembly. Only the constructor sets these values.
 * ResourceNavigationUtil creates it from an entry node and later reads it back to pull out the
 * entry's stream.
 */
using JetBrains.Metadata.Reader.API;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;

namespace JetBrains.DotPeek.Features.Resources
{
  public class NetResourceEntryData
  {
    public NetResourceEntryData(IAssembly assembly, IManifestResourceDisposition manifestResourceDisposition, string entryName)
    {
      Assembly = assembly;
      ManifestResourceDisposition = manifestResourceDisposition;
      EntryName = entryName;
    }

    public IAssembly Assembly { get; private set; }
    public IManifestResourceDisposition ManifestResourceDisposition { get; private set; }
    public string EntryName { get; private set; }
  }
}
