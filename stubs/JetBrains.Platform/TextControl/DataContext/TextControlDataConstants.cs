// Stand-in for the platform's data constants of text controls.
using JetBrains.Application.DataContext;

namespace JetBrains.TextControl.DataContext
{
  public static class TextControlDataConstants
  {
    public static readonly DataConstant<ITextControl> TEXT_CONTROL = new DataConstant<ITextControl>("TEXT_CONTROL");

    public static ITextControl TextControl(this IDataContext context) => context.GetData(TEXT_CONTROL);
  }
}
