// Stand-in for the platform's theme manager: the colour theme that the fillers fill, refilled when the theme changes, and live colours read from it.
using System;
using System.Windows.Media;
using JetBrains.Annotations;
using JetBrains.Threading;
using JetBrains.Application.UI.Components.Theming;
using JetBrains.DataFlow;
using JetBrains.UI.Theming;
using JetBrains.Util;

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

    /// <summary>The stand-in's colour themes carry no darkness or monochrome mark.</summary>
    public IProperty<bool> IsDarkTheme(Lifetime lifetime) => new Property<bool>("IsDarkTheme", false);

    public IProperty<bool> IsMonochromeTheme(Lifetime lifetime) => new Property<bool>("IsMonochromeTheme", false);
  }
}
