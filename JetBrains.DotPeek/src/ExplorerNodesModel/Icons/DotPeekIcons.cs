/*
 * Exposes fourteen Assembly Explorer node images as static properties. Each property getter calls
 * Load with its own name every time it is read, so no image is kept by this class.
 */
using System.Drawing;
using JetBrains.UI;

namespace JetBrains.DotPeek.src
{
  /// <summary>
  /// The images of the Assembly Explorer's nodes. The image files are not in the checkout, so each is a blank placeholder.
  /// </summary>
  public static class DotPeekIcons
  {
    public static Image Assembly { get { return Load("Assembly"); } }
    public static Image AssemblyBroken { get { return Load("AssemblyBroken"); } }
    public static Image AssemblyReference { get { return Load("AssemblyReference"); } }
    public static Image AssemblyReferenceBroken { get { return Load("AssemblyReferenceBroken"); } }
    /// <summary>
    /// Folders have Opened and Closed images. Plain and zip folders also have an Unloaded image,
    /// while the references and resources folders do not.
    /// </summary>
    public static Image FolderOpened { get { return Load("FolderOpened"); } }
    public static Image FolderClosed { get { return Load("FolderClosed"); } }
    public static Image FolderUnloaded { get { return Load("FolderUnloaded"); } }
    public static Image FolderReferencesOpened { get { return Load("FolderReferencesOpened"); } }
    public static Image FolderReferencesClosed { get { return Load("FolderReferencesClosed"); } }
    public static Image FolderResourcesOpened { get { return Load("FolderResourcesOpened"); } }
    public static Image FolderResourcesClosed { get { return Load("FolderResourcesClosed"); } }
    public static Image ZipFolderOpened { get { return Load("ZipFolderOpened"); } }
    public static Image ZipFolderClosed { get { return Load("ZipFolderClosed"); } }
    public static Image ZipFolderUnloaded { get { return Load("ZipFolderUnloaded"); } }

    /// <summary>
    /// Passes the name together with the assembly that holds this class, so every image is looked
    /// up in that assembly by a name that must match its resource exactly.
    /// </summary>
    private static Image Load(string name)
    {
      return ImageLoader.GetImage(name, typeof(DotPeekIcons).Assembly);
    }
  }
}
