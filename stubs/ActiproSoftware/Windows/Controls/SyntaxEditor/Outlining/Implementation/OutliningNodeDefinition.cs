// Stand-in for Actipro's kind of outlining node.
namespace ActiproSoftware.Windows.Controls.SyntaxEditor.Outlining.Implementation
{
  public class OutliningNodeDefinition : IOutliningNodeDefinition
  {
    public OutliningNodeDefinition(string key) { Key = key; }

    public string Key { get; }

    public bool IsImplementation { get; set; }

    public bool IsDefaultCollapsed { get; set; }
  }
}
