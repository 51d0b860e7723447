// Stand-in for the platform's fonts of the program: the default code font, and the dialog font; they are the UI application's fonts.
using System.Drawing;
using JetBrains.Application;
using JetBrains.Application.UI.Components;
using JetBrains.DataFlow;

namespace JetBrains.UI.Components.Fonts
{
  [ShellComponent]
  public class FontsManager : IFontsManager
  {
    public FontProperty DefaultCodeFont { get; } = new FontProperty("FontsManager.DefaultCodeFont", new EitherFont("Consolas", 10f, FontStyle.Regular));

    IProperty<JetFont> IFontsManager.DefaultCodeFont => new Property<JetFont>("FontsManager.CodeFont", DefaultCodeFont);

    public IProperty<JetFont> DialogFont { get; } = new Property<JetFont>("FontsManager.DialogFont", new JetFont("Segoe UI", 12, JetFontStyles.Regular));

    /// <summary>A property of a font that callers also take as the font it holds.</summary>
    public class FontProperty : Property<EitherFont>
    {
      public FontProperty(string id, EitherFont value) : base(id, value) { }

      public static implicit operator JetFont(FontProperty property) => property.Value;
    }
  }
}
