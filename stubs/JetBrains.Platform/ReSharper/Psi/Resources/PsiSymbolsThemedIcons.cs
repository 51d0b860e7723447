// Stand-in for the platform's themed icons of code symbols; the images are blank here.
using JetBrains.UI.Icons;
using JetBrains.UI.Icons.CompiledIcons;

namespace JetBrains.ReSharper.Psi.Resources
{
  public sealed class PsiSymbolsThemedIcons
  {
    public sealed class Property : CompiledIconClass
    {
      public static readonly IconId Id = new CompiledIconId("PsiSymbolsThemedIcons", 0, "Property");
    }
  }
}
