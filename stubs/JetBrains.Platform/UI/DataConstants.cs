// Stand-in for the platform's data constants of the shell's UI.
using JetBrains.Annotations;
using JetBrains.Application.DataContext;
using JetBrains.TextControl;
using JetBrains.TextControl.DataContext;
using JetBrains.UI.ActionSystem.Actions.CloseAll;

namespace JetBrains.UI
{
  public static class DataConstants
  {
    public static readonly DataConstant<ITextControl> TEXT_CONTROL = TextControlDataConstants.TEXT_CONTROL;

    public static readonly DataConstant<ICloseAllItems> CloseAllItems = new DataConstant<ICloseAllItems>("CloseAllItems");

    [CanBeNull] public static ICloseAllItems GetCloseAllItems([NotNull] this IDataContext context) => context.GetData(CloseAllItems);
  }
}
