/*
 * Turns explorer tree nodes for embedded resources into navigation targets, and those targets into
 * what is needed to open them: an extension, a name, a cache moniker and a factory for the content
 * stream. ConvertNodeToNavigationTarget produces either a ManifestResourceData for a whole
 * manifest resource or a NetResourceEntryData for one entry inside a .resources blob. ReadResource
 * accepts either type and returns null for anything else. Files are opened externally through the
 * Windows "Open with" dialog.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Resources;
using JetBrains.Annotations;
using JetBrains.DataFlow;
using JetBrains.DotPeek.AssemblyExplorer.Navigation;
using JetBrains.DotPeek.ExplorerNodesModel;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.TreeModels;
using JetBrains.Util;

namespace JetBrains.DotPeek.Features.Resources
{
  public static class ResourceNavigationUtil
  {
    /// <summary>
    /// Mutable bag filled by ReadResource. ReaderFactory receives a lifetime so that a factory can
    /// tie the streams it opens to that lifetime.
    /// </summary>
    public class ResourceNavigationData
    {
      public IAssembly Assembly { get; set; }
      public string Extension { get; set; }
      public string Moniker { get; set; }
      public string Name { get; set; }
      public Func<Lifetime, Stream> ReaderFactory { get; set; }
    }

    /// <summary>
    /// Walks up from the node to the assembly folder to find the owning assembly. A manifest
    /// resource sits two levels below that folder, and an entry of a .resources blob sits three
    /// levels below it. Returns null for other node types, or when the folder has no assembly file.
    /// </summary>
    [CanBeNull]
    public static object ConvertNodeToNavigationTarget(TreeModelNode node)
    {
      var resourceNode = node.DataValue as ResourceNode;
      if (resourceNode != null)
      {
        var resourcesFolderNode = resourceNode.Parent;
        var assemblyFolderNode = resourcesFolderNode.Parent;
        
        var assemblyFile = assemblyFolderNode.GetAssemblyFile();
        if (assemblyFile != null)
        {
          return new ManifestResourceData(assemblyFile.Assembly, resourceNode.Disposition);
        }
      }

      var netResourceNode = node.DataValue as NetResourceEntryNode;
      if (netResourceNode != null)
      {
        var assemblyFolderNode = netResourceNode.Parent.Parent.Parent;
        var assemblyFile = assemblyFolderNode.GetAssemblyFile();
        if (assemblyFile != null)
        {
          return new NetResourceEntryData(assemblyFile.Assembly, netResourceNode.Parent.Disposition, netResourceNode.EntryName);
        }
      }
      return null;
    }
    
    [CanBeNull]
    public static ResourceNavigationData ReadResource(object navigationTarget)
    {
      var manifestResourceData = navigationTarget as ManifestResourceData;
      if (manifestResourceData != null)
      {
        var name = manifestResourceData.ManifestResourceDisposition.ResourceName;

        // The name must have a dot that is neither its first nor its last character, or no data is
        // returned. For example, "Icons.app.ico" has its last dot at index 9, which gives the
        // extension "ico" and the moniker "Icons_app"; ".ico" and "data." both yield null.
        var index = name.LastIndexOf('.');
        if (index <= 0 || index >= name.Length - 1)
          return null;

        var extension = name.Substring(index + 1);
        var strippedName = name.Substring(0, index);

        return new ResourceNavigationData
          {
            Assembly = manifestResourceData.Assembly,
            Extension = extension,
            Name = name,
            Moniker = strippedName.Replace('.', '_'),
            ReaderFactory = lt => manifestResourceData.ManifestResourceDisposition.CreateResourceReader()
          };
      }

      var netResourceEntryData = navigationTarget as NetResourceEntryData;
      if (netResourceEntryData != null)
      {
        var entryName = netResourceEntryData.EntryName;

        // Both the raw stream and the ResourceReader are added to the lifetime and are disposed
        // when it ends. The query takes the first entry whose value is a Stream and whose key
        // matches the entry name ordinally. If nothing matches, FirstOrDefault gives a default
        // DictionaryEntry, and its null Value makes the factory return null.
        Func<Lifetime, Stream> createStream = lt =>
          {
            var stream = netResourceEntryData.ManifestResourceDisposition.CreateResourceReader();
            lt.AddDispose(stream);
            var resourceReader = new ResourceReader(stream);
            lt.AddDispose(resourceReader);

            return resourceReader
              .OfType<DictionaryEntry>()
              .Where(x => x.Value is Stream)
              .Where(x => entryName.Equals(x.Key as string, StringComparison.Ordinal))
              .FirstOrDefault().Value as Stream;
          };

        // For resource "App.Properties.Resources.resources" and entry "logo.png", the moniker
        // becomes "App_Properties_Resources.logo" and the extension "png". An entry without a dot,
        // such as "Banner", keeps its whole name and gets a null extension instead of failing.
        var moniker = StripExtension(netResourceEntryData.ManifestResourceDisposition.ResourceName).Replace('.', '_');
        string name;
        string extension;
        SplitName(entryName, out name, out extension);
        return new ResourceNavigationData
          {
            Assembly = netResourceEntryData.Assembly,
            Extension = extension,
            Name = entryName.Replace(FileSystemDefinition.DirectorySeparatorChar, '_').Replace(FileSystemDefinition.AltDirectorySeparatorChar, '_'),
            Moniker = moniker + "." + name.Replace('.', '_'),
            ReaderFactory = createStream
          };
      }

      return null;
    }

    static string StripExtension(string name)
    {
      string strippedName;
      string extension;
      SplitName(name, out strippedName, out extension);
      return strippedName;
    }

    /// <summary>
    /// Splits at the last dot. When there is no dot, or the dot is the first or last character, the
    /// whole name is kept and extension is null. For example, "logo.png" gives "logo" and "png",
    /// while ".gitignore" stays whole.
    /// </summary>
    static void SplitName(string fullName, out string name, out string extension)
    {
      var index = fullName.LastIndexOf('.');
      if (index <= 0 || index >= fullName.Length - 1)
      {
        name = fullName;
        extension = null;
        return;
      }

      name = fullName.Substring(0, index);
      extension = fullName.Substring(index + 1);
    }

    public static void OpenFileExternally(FileSystemPath path)
    {
      OpenAs(path.FullPath);
    }

    static void OpenAs(string file)
    {
      // Starts rundll32 with shell32's OpenAs_RunDLL entry point, which shows the Windows "Open
      // with" dialog for the file. CommandLineUtil builds the argument string from the two parts.
      Process.Start("rundll32.exe", CommandLineUtil.ToString(new[] {"shell32.dll,OpenAs_RunDLL", file}));
    }
  }
}
