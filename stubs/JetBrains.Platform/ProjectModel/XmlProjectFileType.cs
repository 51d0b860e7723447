// Stand-in for the platform's Xml project file type.
namespace JetBrains.ProjectModel
{
  public class XmlProjectFileType : ProjectFileType
  {
    public XmlProjectFileType() : base("XML") { }
  }
}
