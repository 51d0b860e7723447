// Stand-in for the platform's layout options of decompiled code text.
namespace JetBrains.Metadata.Utils.CodeTextWriter
{
  /// <summary>
  /// A plain holder of layout options; it applies none of them itself.
  /// </summary>
  public class FormatterOptions
  {
    public FormatterOptions(bool useTabs, int indentSize, bool outputHelperNodes = false, bool placeOpenBraceOnNewLine = true)
    {
      UseTabs = useTabs;
      IndentSize = indentSize;
      OutputHelperNodes = outputHelperNodes;
      PlaceOpenBraceOnNewLine = placeOpenBraceOnNewLine;
    }

    public bool UseTabs { get; }
    public int IndentSize { get; }
    public bool OutputHelperNodes { get; }
    public bool PlaceOpenBraceOnNewLine { get; }
  }
}
