/*
 * Converts files and saved XML into persistent explorer nodes and back. Each step is handed to
 * IPersistentNodeProvider components taken from the applicable-providers container, after
 * FilterOverriddenComponents removes overridden ones. Adding a file reuses a child of the parent
 * that has the same path; otherwise the single provider that accepts the path builds the node.
 * Writing lets the first provider that returns an element describe the node, then recurses into
 * persistent children under a Children element. Reading mirrors this: the provider that accepts
 * the element creates the node under its parent, and the nested Children elements are recreated
 * beneath it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using JetBrains.Annotations;
using JetBrains.DotPeek.ComponentModel;
using JetBrains.DotPeek.ComponentModel.JetBrains.ReSharper.Feature.Services;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Feature.Services.Components;
using JetBrains.Util;

namespace JetBrains.DotPeek.ExplorerNodesModel.Persistence
{
  [SolutionComponent]
  public class PersistentModelManager
  {
    /// <summary>
    /// Name of the element that wraps a node's serialized children; writing and reading both use
    /// it, which is how a saved tree keeps its hierarchy.
    /// </summary>
    private const string CHILDREN_TAG_NAME = "Children";
    private readonly DotPeekApplicableProvidersContainer myApplicableProviders;

    public PersistentModelManager(DotPeekApplicableProvidersContainer applicableProviders)
    {
      myApplicableProviders = applicableProviders;
    }

    public IEnumerable<string> GetSupportedExtensionFilters()
    {
      var providers = myApplicableProviders.GetProviders<IPersistentNodeProvider>(provider => true).ToList();
      // Providers are sorted ascending by FileExtensionPriority before filtering, so filters from
      // lower values come first, e.g. a priority-0 provider's "*.zip" precedes the filters of a
      // priority-5 provider.
      providers.Sort((p1, p2) => Comparer<int>.Default.Compare(p1.FileExtensionPriority, p2.FileExtensionPriority));
      var types = providers.FilterOverriddenComponents().SelectMany(provider => provider.GetSupportedExtensionFilters()).ToList();
      return types;
    }

    [CanBeNull]
    public IPersistentNode AddFileToPersistentModel([NotNull] FileSystemPath path, [NotNull] IExtendablePersistentNode parent)
    {
      if (path == null)
        throw new ArgumentNullException("path");

      if (parent == null)
        throw new ArgumentNullException("parent");

      // Returning the existing child with an equal path keeps one file from being added twice
      // under the same parent.
      var existingNode = parent.PersistentChildren.OfType<IFileSystemPathNode>().FirstOrDefault(x => x.Path == path);
      if (existingNode != null)
        return (IPersistentNode)existingNode;

      // Only providers whose IsApplicable accepts the path remain; if none do, null tells the
      // caller the file type is unsupported.
      var applicableProviders = myApplicableProviders.GetProviders<IPersistentNodeProvider>(provider => provider.IsApplicable(path)).ToList().FilterOverriddenComponents().ToList();
      if (applicableProviders.IsEmpty())
        return null;

      // Single throws unless exactly one provider is left after override filtering; the provider
      // creates the node and attaches it to parent itself.
      var node = applicableProviders.Single().CreateNodeFromFile(path, parent);
      if (node == null)
        return null;

      return node;
    }

    public XmlElement WriteNodeToXmlElement(IPersistentNode node, XmlDocument owner)
    {
      // Every provider is asked, because a provider returns null for node types it does not
      // recognise.
      var applicableProviders = myApplicableProviders.GetProviders<IPersistentNodeProvider>(provider => true).ToList().FilterOverriddenComponents().ToList();
      if (applicableProviders.IsEmpty())
        return null;

      var nodeElement = (XmlElement)null;
      // List order decides the winner if several providers could write the node; the first
      // non-null element is used.
      foreach (var provider in applicableProviders)
      {
        var element = provider.WriteNodeToXmlElement(node, owner);
        if (element != null)
        {
          nodeElement = element;
          break;
        }
      }
      if (nodeElement == null)
        return null;

      // Only extendable nodes get a Children element, added even when empty; a child no provider
      // can write is left out and does not stop its siblings.
      var extendableNode = node as IExtendablePersistentNode;
      if (extendableNode != null)
      {
        var childElement = owner.CreateElement(CHILDREN_TAG_NAME);

        foreach (var child in extendableNode.PersistentChildren)
        {
          var xmlChild = WriteNodeToXmlElement(child, owner);
          if (xmlChild != null)
            childElement.AppendChild(xmlChild);
        }

        nodeElement.AppendChild(childElement);
      }

      return nodeElement;
    }

    public IPersistentNode CreateNodeFromXmlElement(XmlElement element, IExtendablePersistentNode parent)
    {
      // Here the provider is chosen by the XML element, e.g. by its tag name, rather than by a
      // file path.
      var applicableProviders = myApplicableProviders.GetProviders<IPersistentNodeProvider>(provider => provider.IsApplicable(element)).ToList().FilterOverriddenComponents().ToList();
      if (applicableProviders.IsEmpty())
        return null;

      // The provider attaches the new node to parent, so the recursive calls below only pass the
      // new node as parent and can ignore what they return.
      var node = applicableProviders.Single().CreateNodeFromXmlElement(element, parent);
      if (node == null)
        return null;

      // The first Children element in document order is taken, and its child elements are restored
      // one by one under the new node.
      var childrenElement = element.GetElementsByTagName(CHILDREN_TAG_NAME).OfType<XmlElement>().FirstOrDefault();
      var extendableNode = node as IExtendablePersistentNode;
      if (childrenElement != null && extendableNode != null)
      {
        foreach (var childElement in childrenElement.ChildElements())
          CreateNodeFromXmlElement(childElement, extendableNode);
      }

      return node;
    }
  }
}
