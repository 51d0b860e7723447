// Stand-in for the platform's Xaml project file type.
namespace JetBrains.ProjectModel
{
  public class XamlProjectFileType : ProjectFileType
  {
    public XamlProjectFileType() : base("XAML") { }
  }
}
