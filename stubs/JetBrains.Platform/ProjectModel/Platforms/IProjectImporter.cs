// Stand-in for the platform's importer of projects from their files; the stand-in's solutions hold no projects to import.
namespace JetBrains.ProjectModel.Platforms
{
  public interface IProjectImporter
  {
  }
}
