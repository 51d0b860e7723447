// Stand-in for Actipro's helpers that register the common services of a syntax language.
using ActiproSoftware.Windows.Controls.SyntaxEditor.Outlining;

namespace ActiproSoftware.Text
{
  public static class SyntaxLanguageExtensions
  {
    public static void RegisterOutliner(this ISyntaxLanguage language, IOutliner outliner) => language.RegisterService(outliner);
  }
}
