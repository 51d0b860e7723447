using System.Collections.Generic;
using System.Linq;
using System.Resources;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.Util;
using JetBrains.Util.Logging;

namespace JetBrains.DotPeek.ExplorerNodesModel.NodeProviders.Resources
{
  public partial class NetResourceEntryNodeProvider
  {
    /// <summary>
    /// The stream entries of a .resources manifest resource (files kept in it, which an entry node opens; its strings and other
    /// values are shown in the .resx of the resource), read once per assembly file and resource and kept while the saved node
    /// above lasts. A resource that can't be read has no entries.
    /// </summary>
    private ICollection<IExplorerNode> EnumerateNetResource(ResourceNode resourceNode)
    {
      var disposition = resourceNode.Disposition;
      var entriesByResource = myCache.GetContent(resourceNode.GetPersistentNode(), resourceNode.Parent.Parent.Path, false);

      string[] entries;
      if (!entriesByResource.TryGetValue(disposition.ResourceName, out entries))
      {
        entries = EmptyArray<string>.Instance;
        Logger.CatchSilent(() =>
        {
          using (var stream = disposition.CreateResourceReader())
          using (var reader = new ResourceReader(stream))
            entries = reader.Cast<System.Collections.DictionaryEntry>().Where(entry => entry.Value is System.IO.Stream).Select(entry => (string) entry.Key).OrderBy(name => name).ToArray();
        });
        entriesByResource[disposition.ResourceName] = entries;
      }

      return entries.Select(entry => (IExplorerNode) new NetResourceEntryNode(entry, resourceNode.Model, resourceNode)).ToList();
    }
  }
}
