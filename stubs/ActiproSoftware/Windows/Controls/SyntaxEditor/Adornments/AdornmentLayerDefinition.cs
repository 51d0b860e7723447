// Stand-in for Actipro's kind of adornment layer.
namespace ActiproSoftware.Windows.Controls.SyntaxEditor.Adornments
{
  public class AdornmentLayerDefinition
  {
    public AdornmentLayerDefinition(string key, params Text.Utility.Ordering[] orderings) { Key = key; }

    public string Key { get; }
  }
}
