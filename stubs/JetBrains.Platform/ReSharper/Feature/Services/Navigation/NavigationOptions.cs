// Stand-in for the platform's options of a navigation: its title and whether the place it opens is activated.
using JetBrains.Annotations;
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.PopupLayout;

namespace JetBrains.ReSharper.Feature.Services.Navigation
{
  public class NavigationOptions
  {
    private NavigationOptions([NotNull] string title, bool activate)
    {
      Title = title;
      Activate = activate;
    }

    [NotNull] public string Title { get; }

    /// <summary>Whether the editor that the navigation opens takes the focus.</summary>
    public bool Activate { get; }

    [NotNull]
    public static NavigationOptions FromWindowContext([CanBeNull] PopupWindowContextSource windowContext, [NotNull] string title, bool activate = true) => new NavigationOptions(title, activate);

    [NotNull]
    public static NavigationOptions FromDataContext([NotNull] IDataContext context, [NotNull] string title) => new NavigationOptions(title, true);
  }
}
