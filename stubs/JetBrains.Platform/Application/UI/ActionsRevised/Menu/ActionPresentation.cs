// Stand-in for the platform's action presentation: how a menu item or button shows an action.
using JetBrains.UI.Icons;

namespace JetBrains.Application.UI.ActionsRevised.Menu
{
  public class ActionPresentation
  {
    public string Text { get; set; }
    public string Description { get; set; }
    public IconId Image { get; set; }
    public bool Visible { get; set; } = true;
    public bool Checked { get; set; }
  }
}
