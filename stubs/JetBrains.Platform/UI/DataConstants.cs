// Stand-in for the platform's data constants of the shell's UI.
using JetBrains.Annotations;
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.PopupLayout;
using JetBrains.TextControl;
using JetBrains.TextControl.DataContext;
using JetBrains.UI.ActionSystem.Actions.CloseAll;

namespace JetBrains.UI
{
  public static class DataConstants
  {
    public static readonly DataConstant<ITextControl> TEXT_CONTROL = TextControlDataConstants.TEXT_CONTROL;

    /// <summary>Where a popup asked for by the action is placed.</summary>
    public static readonly DataConstant<PopupWindowContextSource> PopupWindowContextSource = JetBrains.Application.UI.DataContext.UIDataConstants.PopupWindowContextSource;

    public static readonly DataConstant<ICloseAllItems> CloseAllItems = new DataConstant<ICloseAllItems>("CloseAllItems");

    [CanBeNull] public static ICloseAllItems GetCloseAllItems([NotNull] this IDataContext context) => context.GetData(CloseAllItems);
  }
}
