// Stand-in for the platform's icons of declared elements; the icons are blank placeholders.
using System.Drawing;
using JetBrains.Annotations;
using JetBrains.ProjectModel;

namespace JetBrains.ReSharper.Psi
{
  [SolutionComponent]
  public class PsiIconManager
  {
    [NotNull]
    public Image GetImage([NotNull] IDeclaredElement element, [NotNull] PsiLanguageType language, bool extendedInfo) => new Bitmap(16, 16);
  }
}
