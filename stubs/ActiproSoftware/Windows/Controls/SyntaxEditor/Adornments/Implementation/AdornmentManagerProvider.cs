// Stand-in for Actipro's language service that makes an adornment manager of the given type for each view.
namespace ActiproSoftware.Windows.Controls.SyntaxEditor.Adornments.Implementation
{
  public class AdornmentManagerProvider<T>
  {
    public AdornmentManagerProvider(object key) { Key = key; }

    public object Key { get; }
  }
}
