// Stand-in for the platform's file of a project, at its location; its kind is known by its extension (C#, VB, XAML, XML,
// HTML), and any other extension names a kind of its own.
using JetBrains.Annotations;
using JetBrains.Util;

namespace JetBrains.ProjectModel.Impl
{
  public class ProjectFileImpl : IProjectFile
  {
    public ProjectFileImpl([NotNull] FileSystemPath location)
    {
      Location = location;
      LanguageType = OfExtension(location.ExtensionWithDot);
    }

    public FileSystemPath Location { get; }

    public string Name => Location.Name;

    public ProjectFileType LanguageType { get; }

    [NotNull]
    private static ProjectFileType OfExtension([NotNull] string extension)
    {
      switch (extension.ToLowerInvariant())
      {
        case ".cs": return new CSharpProjectFileType();
        case ".vb": return new VBProjectFileType();
        case ".xaml": return new XamlProjectFileType();
        case ".xml": return new XmlProjectFileType();
        case ".htm":
        case ".html": return new HtmlProjectFileType();
        default: return new ProjectFileType(extension);
      }
    }

    public override string ToString() => "File " + Location;
  }
}
