// Stand-in for the platform's fonts of the program: the default code font.
using System.Drawing;
using JetBrains.Application;
using JetBrains.DataFlow;

namespace JetBrains.UI.Components.Fonts
{
  [ShellComponent]
  public class FontsManager
  {
    public IProperty<EitherFont> DefaultCodeFont { get; } = new Property<EitherFont>("FontsManager.DefaultCodeFont", new EitherFont("Consolas", 10f, FontStyle.Regular));
  }
}
