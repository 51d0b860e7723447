// Stand-in for the platform's project-model icons; the images are blank placeholders.
using System.Drawing;
using JetBrains.UI;

namespace JetBrains.ProjectModel
{
  [Application.ShellComponent]
  public class ProjectModelIcons
  {
    public Image AssemblyIcon => ImageLoader.GetImage("Assembly", null);

    public Image MissingFileIcon => ImageLoader.GetImage("MissingFile", null);
  }
}
