/*
 * Provides a navigation target that opens the PE headers and properties view for one assembly
 * location through the shared AssemblyPropertiesManager. Navigate ignores its options and reports
 * success at once with an already completed task. The target shows the metadata view icon and a
 * label built from the location's name, and it has no secondary text.
 */
using System.Threading.Tasks;
using JetBrains.Metadata.Reader.API;
using JetBrains.ReSharper.ExternalSources.Resources;
using JetBrains.ReSharper.Feature.Services.Navigation;
using JetBrains.UI.Icons;
using JetBrains.UI.RichText;

namespace JetBrains.DotPeek.AssemblyProperties.MetadataTree
{
  public class AssemblyExplorerHeadersNavigationPoint : INavigationPoint
  {
    private readonly IAssemblyLocation myLocation;
    private readonly AssemblyPropertiesManager myAssemblyPropertiesManager;

    public AssemblyExplorerHeadersNavigationPoint(IAssemblyLocation location, AssemblyPropertiesManager assemblyPropertiesManager)
    {
      myLocation = location;
      myAssemblyPropertiesManager = assemblyPropertiesManager;
    }

    public Task<bool> Navigate(NavigationOptions options)
    {
      myAssemblyPropertiesManager.OpenAssemblyProperties(myLocation);
      // Success is reported without looking at any outcome of OpenAssemblyProperties.
      return Task.FromResult(true);
    }

    public IconId GetPresentationImage()
    {
      return ExternalSourcesThemedIcons.MetadataView.Id;
    }

    public RichText GetPresentationText()
    {
      return new RichText("PE file headers for " + myLocation.Name);
    }

    public RichText GetSecondaryPresentationText()
    {
      return RichText.Empty;
    }
  }
}
