// Stand-in for Actipro's application-wide registry of highlighting styles.
using System.Collections.Generic;
using ActiproSoftware.Text;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation
{
  public class AmbientHighlightingStyleRegistry : IHighlightingStyleRegistry
  {
    private readonly Dictionary<IClassificationType, IHighlightingStyle> myStyles = new Dictionary<IClassificationType, IHighlightingStyle>();

    public static readonly AmbientHighlightingStyleRegistry Instance = new AmbientHighlightingStyleRegistry();

    public IHighlightingStyle this[IClassificationType classificationType] =>
      myStyles.TryGetValue(classificationType, out var style) ? style : null;

    public void Register(IClassificationType classificationType, IHighlightingStyle style, bool overwriteExisting)
    {
      if (overwriteExisting || !myStyles.ContainsKey(classificationType)) myStyles[classificationType] = style;
    }

    public bool Unregister(IClassificationType classificationType) => myStyles.Remove(classificationType);
  }
}
