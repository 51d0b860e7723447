// Stand-in for the platform's dialog position: where a window's centre is, relative to the main window, and its size.
using System.ComponentModel;
using System.Windows;
using JetBrains.Annotations;
using JetBrains.DataFlow;
using JetBrains.UI.Application;

namespace JetBrains.UI.Settings
{
  [TypeConverter(typeof(OwnedDialogPositionConverter))]
  public class OwnedDialogPosition
  {
    public OwnedDialogPosition(PointRelativeToMainWindow centerLocation, Size size)
    {
      CenterLocation = centerLocation;
      Size = size;
    }

    public PointRelativeToMainWindow CenterLocation { get; }

    public Size Size { get; }

    /// <summary>The window's place and size.</summary>
    [NotNull]
    public static OwnedDialogPosition FromWindow([NotNull] Window window, [CanBeNull] IMainWindow owner)
      => new OwnedDialogPosition(new PointRelativeToMainWindow { Value = new Vector(window.Left, window.Top) }, new Size(window.Width, window.Height));

    public void ApplyToWindow([NotNull] Window window, [CanBeNull] IMainWindow owner)
    {
      window.Left = CenterLocation.Value.X;
      window.Top = CenterLocation.Value.Y;
      window.Width = Size.Width;
      window.Height = Size.Height;
    }

    /// <summary>Places the window at the position of the property, and keeps the property in step with the window's moves and resizes.</summary>
    public static void BindToSettings([NotNull] Lifetime lifetime, [NotNull] IProperty<OwnedDialogPosition> position, [NotNull] Window window, [CanBeNull] IMainWindow owner)
    {
      var value = position.Value;
      window.Left = value.CenterLocation.Value.X;
      window.Top = value.CenterLocation.Value.Y;
      window.Width = value.Size.Width;
      window.Height = value.Size.Height;
      System.EventHandler changed = (sender, args) => position.Value = new OwnedDialogPosition(
        new PointRelativeToMainWindow { Value = new Vector(window.Left, window.Top) }, new Size(window.Width, window.Height));
      SizeChangedEventHandler resized = (sender, args) => changed(sender, args);
      lifetime.AddBracket(() => window.LocationChanged += changed, () => window.LocationChanged -= changed);
      lifetime.AddBracket(() => window.SizeChanged += resized, () => window.SizeChanged -= resized);
    }
  }
}
