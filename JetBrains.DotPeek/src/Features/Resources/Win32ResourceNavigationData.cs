/*
 * Pairs one Win32 resource data entry with the assembly file it came from, both fixed at
 * construction. Win32ResourceNavigationProvider uses the owner's assembly as part of the cache key
 * and reads the entry's bytes from the owner's file.
 */
using JetBrains.Metadata.Utils.PE.Directories;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;

namespace JetBrains.DotPeek.Features.Resources
{
  public class Win32ResourceNavigationData
  {
    private readonly ResourceDataEntry myDataEntry;
    private readonly IAssemblyFile myOwner;

    public Win32ResourceNavigationData(ResourceDataEntry dataEntry, IAssemblyFile owner)
    {
      myDataEntry = dataEntry;
      myOwner = owner;
    }

    public IAssemblyFile Owner
    {
      get
      {
        return myOwner;
      }
    }

    public ResourceDataEntry DataEntry
    {
      get
      {
        return myDataEntry;
      }
    }
  }
}
