// Stand-in for the platform's groupings of the Go to File results browser; a product gives its own.
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.IDE.TreeBrowser;
using JetBrains.ReSharper.Feature.Services.Occurrences;
using JetBrains.TreeModels;

namespace JetBrains.ReSharper.Features.Navigation.Features.Goto.GoToFile
{
  public abstract class GotoFileBrowserGroupingProvider
  {
    [NotNull] public abstract ICollection<TreeModelGrouping<IOccurrence>> GetGroupings([NotNull] TreeModelBrowserDescriptorBase descriptor);
  }
}
