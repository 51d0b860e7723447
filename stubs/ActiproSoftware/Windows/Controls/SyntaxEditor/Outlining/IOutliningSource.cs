// Stand-in for Actipro's outlining source: the foldable ranges of a snapshot.
using System.Collections.Generic;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.Outlining
{
  public interface IOutliningSource
  {
    IReadOnlyList<IOutliningNode> Nodes { get; }
  }
}
