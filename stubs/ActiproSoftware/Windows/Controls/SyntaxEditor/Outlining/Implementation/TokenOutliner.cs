// Stand-in for Actipro's outliner that makes a token outlining source of the given type per snapshot.
using System;
using ActiproSoftware.Text;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.Outlining.Implementation
{
  public class TokenOutliner<T> : IOutliner where T : IOutliningSource
  {
    public IOutliningSource GetOutliningSource(ITextSnapshot snapshot) => (T) Activator.CreateInstance(typeof(T), snapshot);
  }
}
