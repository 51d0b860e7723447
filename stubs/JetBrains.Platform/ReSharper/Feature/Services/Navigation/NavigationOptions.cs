// Stand-in for the platform's options of a navigation: where it was asked from and its title.
using JetBrains.Annotations;
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.PopupLayout;

namespace JetBrains.ReSharper.Feature.Services.Navigation
{
  public class NavigationOptions
  {
    private NavigationOptions([NotNull] string title) { Title = title; }

    [NotNull] public string Title { get; }

    [NotNull]
    public static NavigationOptions FromWindowContext([CanBeNull] PopupWindowContextSource windowContext, [NotNull] string title, bool activate = true) => new NavigationOptions(title);

    [NotNull]
    public static NavigationOptions FromDataContext([NotNull] IDataContext context, [NotNull] string title) => new NavigationOptions(title);
  }
}
