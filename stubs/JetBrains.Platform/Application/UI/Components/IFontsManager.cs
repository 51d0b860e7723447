// Stand-in for the platform's fonts of the running theme.
using JetBrains.DataFlow;

namespace JetBrains.Application.UI.Components
{
  public interface IFontsManager
  {
    IProperty<JetFont> DefaultCodeFont { get; }

    IProperty<JetFont> DialogFont { get; }
  }
}
