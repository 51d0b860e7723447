// Stand-in for the platform's icons of project model elements; the icons are blank placeholders.
using System.Drawing;
using JetBrains.Annotations;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;

namespace JetBrains.ProjectModel
{
  public static class ProjectModelElementPresentationEx
  {
    [NotNull] public static Image GetIcon([NotNull] this IAssembly assembly) => new Bitmap(16, 16);
  }
}
