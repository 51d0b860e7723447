// Stand-in for the platform's VB project file type.
namespace JetBrains.ProjectModel
{
  public class VBProjectFileType : ProjectFileType
  {
    public VBProjectFileType() : base("VBASIC") { }
  }
}
