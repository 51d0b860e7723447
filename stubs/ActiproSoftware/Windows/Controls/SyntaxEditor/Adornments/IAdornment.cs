// Stand-in for Actipro's adornment: an element drawn over the text.
namespace ActiproSoftware.Windows.Controls.SyntaxEditor.Adornments
{
  public interface IAdornment
  {
  }
}
