// Stand-in for Actipro's outlining node: a foldable range of a snapshot.
namespace ActiproSoftware.Windows.Controls.SyntaxEditor.Outlining
{
  public interface IOutliningNode
  {
    IOutliningNodeDefinition Definition { get; }

    int StartOffset { get; }

    int EndOffset { get; }
  }
}
