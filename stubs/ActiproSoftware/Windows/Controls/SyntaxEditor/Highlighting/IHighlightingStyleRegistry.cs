// Stand-in for Actipro's registry of highlighting styles by classification type.
using ActiproSoftware.Text;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting
{
  public interface IHighlightingStyleRegistry
  {
    /// <summary>The style registered for the classification type, else null.</summary>
    IHighlightingStyle this[IClassificationType classificationType] { get; }

    void Register(IClassificationType classificationType, IHighlightingStyle style, bool overwriteExisting);

    bool Unregister(IClassificationType classificationType);
  }
}
