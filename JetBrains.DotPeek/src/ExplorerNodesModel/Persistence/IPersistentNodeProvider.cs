/*
 * Declares a provider that builds persistent nodes under a given parent from files or XML
 * elements, and writes nodes back to XML. Two IsApplicable overloads test an XML element or a file
 * path, and the extension filters and priority describe the files it handles.
 */
using System.Collections.Generic;
using System.Xml;
using JetBrains.Annotations;
using JetBrains.DotPeek.ExplorerNodesModel.Persistence;
using JetBrains.Util;

namespace JetBrains.DotPeek.ExplorerNodesModel.Persistence
{
    public interface IPersistentNodeProvider
    {
        bool IsApplicable(XmlElement xmlElement);
        bool IsApplicable(FileSystemPath fileSystemPath);
        int FileExtensionPriority { get; }
        IEnumerable<string> GetSupportedExtensionFilters();

        [CanBeNull]
        IPersistentNode CreateNodeFromFile([NotNull] FileSystemPath path, [NotNull] IExtendablePersistentNode parent);
        [CanBeNull]
        IPersistentNode CreateNodeFromXmlElement([NotNull] XmlElement xmlElement,
                                                 [NotNull] IExtendablePersistentNode parent);

        /// <summary>
        /// The owner document is passed because System.Xml elements must be created by a document;
        /// a null result is allowed.
        /// </summary>
        [CanBeNull]
        XmlElement WriteNodeToXmlElement([NotNull] IPersistentNode node, [NotNull] XmlDocument owner);
    }
}
