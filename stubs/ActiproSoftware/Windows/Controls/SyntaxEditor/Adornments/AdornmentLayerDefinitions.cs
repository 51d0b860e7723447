// Stand-in for Actipro's built-in adornment layers.
namespace ActiproSoftware.Windows.Controls.SyntaxEditor.Adornments
{
  public static class AdornmentLayerDefinitions
  {
    /// <summary>
    /// These carry no layer ordering in this stub.
    /// </summary>
    public static readonly AdornmentLayerDefinition CollapsedRegion = new AdornmentLayerDefinition("CollapsedRegion");
    public static readonly AdornmentLayerDefinition TextForeground = new AdornmentLayerDefinition("TextForeground");
    public static readonly AdornmentLayerDefinition Caret = new AdornmentLayerDefinition("Caret");
  }
}
