// Stand-in for Actipro's outliner service of a syntax language.
using ActiproSoftware.Text;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.Outlining
{
  public interface IOutliner
  {
    IOutliningSource GetOutliningSource(ITextSnapshot snapshot);
  }
}
