// Stand-in for the platform's theme manager: the colour theme that the fillers fill, refilled when the theme changes, and live colours read from it;
// its dark and monochrome flags follow the theme that the program chose, each time it is applied.
using System;
using System.Windows.Media;
using JetBrains.Annotations;
using JetBrains.Threading;
using JetBrains.Application.UI.Components.Theming;
using JetBrains.Application.UI.Theming;
using JetBrains.DataFlow;
using JetBrains.UI.Theming;
using JetBrains.Util;
using Shell = JetBrains.ReSharper.Resources.Shell.Shell;

namespace JetBrains.UI.Components.Theming
{
  public abstract class ThemeManager : IColorThemeManager
  {
    public enum ThemingAwareness { VisualStudioElement, VisualStudioFloater }

    /// <summary>An element that says how it takes part in theming.</summary>
    [NotNull] public static readonly Signal<Pair<object, ThemingAwareness>> ThemingAwareChanged = new Signal<Pair<object, ThemingAwareness>>("ThemingAwareChanged");

    private readonly IViewable<IThemeColorFiller> myFillers;
    private readonly SimpleSignal myColorThemeChanged = new SimpleSignal("ColorThemeChanged");
    private ColorTheme myColorTheme = new ColorTheme();
    private Theme myTheme = Theme.Default;

    protected ThemeManager([NotNull] Lifetime lifetime, [NotNull] IThreading threading, [NotNull] IViewable<IThemeColorFiller> fillers)
    {
      myFillers = fillers;
      Refill();
    }

    /// <summary>Fills the colour theme anew and tells the live colours.</summary>
    protected void FireColorThemeChanged(bool themeChanged)
    {
      Refill();
      myColorThemeChanged.Fire();
    }

    private void Refill()
    {
      var theme = new ColorTheme();
      Lifetimes.Using(lt => myFillers.View(lt, filler => filler.FillColorTheme(theme), filler => { }));
      myColorTheme = theme;
      myTheme = GetChosenTheme();
    }

    /// <summary>The theme that the program chose (its theming config, in the running shell); the default theme where there is none.</summary>
    private static Theme GetChosenTheme()
      => (Shell.HasInstance ? Shell.Instance.Components.TryGetComponent<IApplicationThemingConfig>() : null)?.CurrentTheme.Value ?? Theme.Default;

    [NotNull]
    private IProperty<bool> Follow([NotNull] Lifetime lifetime, [NotNull] string id, [NotNull] Func<Theme, bool> flag)
    {
      var result = new Property<bool>(id, flag(myTheme));
      myColorThemeChanged.Advise(lifetime, () => result.Value = flag(myTheme));
      return result;
    }

    [NotNull]
    public IProperty<EitherColor> CreateLiveColor([NotNull] Lifetime lifetime, [NotNull] ThemeColor color)
    {
      var result = new Property<EitherColor>(color.Name, GetColor(color));
      myColorThemeChanged.Advise(lifetime, () => result.Value = GetColor(color));
      return result;
    }

    private EitherColor GetColor(ThemeColor color)
    {
      var value = myColorTheme.GetColor(color);
      return new EitherColor(value.HasValue ? Color.FromArgb(value.Value.A, value.Value.R, value.Value.G, value.Value.B) : Colors.Transparent);
    }

    /// <summary>True while the theme applied is the dark one.</summary>
    public IProperty<bool> IsDarkTheme(Lifetime lifetime) => Follow(lifetime, "IsDarkTheme", theme => theme == Theme.Dark);

    /// <summary>True while the theme applied is a flat one (light, dark, or that of Visual Studio 2012), whose icons are monochrome; the classic and blue themes have coloured icons.</summary>
    public IProperty<bool> IsMonochromeTheme(Lifetime lifetime) => Follow(lifetime, "IsMonochromeTheme", theme => theme == Theme.Dark || theme == Theme.Light || theme == Theme.Vs2012);
  }
}
