// Stand-in for Actipro's kind of outlining node.
namespace ActiproSoftware.Windows.Controls.SyntaxEditor.Outlining
{
  public interface IOutliningNodeDefinition
  {
    string Key { get; }

    bool IsImplementation { get; }

    bool IsDefaultCollapsed { get; }
  }
}
