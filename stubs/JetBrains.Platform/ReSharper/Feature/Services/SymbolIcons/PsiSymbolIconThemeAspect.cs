// Stand-in for the platform's symbol icon sets, each listed with the sets it falls back to.
using JetBrains.Application.UI.Icons;

namespace JetBrains.ReSharper.Feature.Services.SymbolIcons
{
  public class PsiSymbolIconThemeAspect : IconThemeAspect
  {
    private PsiSymbolIconThemeAspect(string name) : base(name) { }

    public static readonly IconThemeAspect SymbolsVs11Color = new PsiSymbolIconThemeAspect("SymbolsVs11Color");
    public static readonly IconThemeAspect SymbolsVs11Gray = new PsiSymbolIconThemeAspect("SymbolsVs11Gray");
    public static readonly IconThemeAspect SymbolsVs11GrayDark = new PsiSymbolIconThemeAspect("SymbolsVs11GrayDark");

    public static class AspectListsForFallback
    {
      public static readonly IconThemeAspect[] SymbolsVs11Color_WithFallback = { SymbolsVs11Color };
      public static readonly IconThemeAspect[] SymbolsVs11Gray_WithFallback = { SymbolsVs11Gray, SymbolsVs11Color };
      public static readonly IconThemeAspect[] SymbolsVs11GrayDark_WithFallback = { SymbolsVs11GrayDark, SymbolsVs11Gray, SymbolsVs11Color };
    }
  }
}
