// Stand-in for the platform's item of a bulb menu.
using System;

namespace JetBrains.UI.BulbMenu
{
  public class BulbMenuItem
  {
    public BulbMenuItem(IExecutableItem executableItem, string text, bool autoExecuteSingleItem)
    {
      ExecutableItem = executableItem;
      Text = text;
      AutoExecuteSingleItem = autoExecuteSingleItem;
    }

    public IExecutableItem ExecutableItem { get; }
    public string Text { get; }
    public bool AutoExecuteSingleItem { get; }
  }
}
