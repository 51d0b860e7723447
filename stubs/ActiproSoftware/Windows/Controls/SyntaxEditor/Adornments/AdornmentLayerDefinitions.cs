// Stand-in for Actipro's built-in adornment layers.
namespace ActiproSoftware.Windows.Controls.SyntaxEditor.Adornments
{
  public static class AdornmentLayerDefinitions
  {
    public static readonly AdornmentLayerDefinition CollapsedRegion = new AdornmentLayerDefinition("CollapsedRegion");
  }
}
