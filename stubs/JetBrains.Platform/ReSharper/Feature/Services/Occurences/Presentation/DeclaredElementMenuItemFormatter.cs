// Stand-in for the platform's text of a declared element in a menu: a namespace by its full name, other elements by their short name.
using JetBrains.Annotations;
using JetBrains.ReSharper.Psi;
using JetBrains.UI.RichText;

namespace JetBrains.ReSharper.Feature.Services.Occurences.Presentation
{
  public static class DeclaredElementMenuItemFormatter
  {
    [NotNull]
    public static RichText FormatText([NotNull] IDeclaredElement element, [NotNull] PsiLanguageType language, out DeclaredElementPresenterMarking marking)
    {
      marking = new DeclaredElementPresenterMarking();
      return new RichText(element is INamespace ns ? ns.QualifiedName : element.ShortName);
    }
  }
}
