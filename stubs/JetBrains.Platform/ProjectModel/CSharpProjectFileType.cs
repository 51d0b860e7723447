// Stand-in for the platform's CSharp project file type.
namespace JetBrains.ProjectModel
{
  public class CSharpProjectFileType : ProjectFileType
  {
    public CSharpProjectFileType() : base("CSHARP") { }
  }
}
