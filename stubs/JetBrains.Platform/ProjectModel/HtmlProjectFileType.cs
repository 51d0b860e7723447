// Stand-in for the platform's Html project file type.
namespace JetBrains.ProjectModel
{
  public class HtmlProjectFileType : ProjectFileType
  {
    public HtmlProjectFileType() : base("HTML") { }
  }
}
