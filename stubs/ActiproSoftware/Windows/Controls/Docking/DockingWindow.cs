// Stand-in for Actipro's docking window: a content control that a dock site hosts as a tool or document window.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ActiproSoftware.Windows.Controls.Docking
{
  public abstract class DockingWindow : ContentControl
  {
    public static readonly DependencyProperty ImageSourceProperty = DependencyProperty.Register("ImageSource", typeof(ImageSource), typeof(DockingWindow));
    public static readonly DependencyProperty IsOpenProperty = DependencyProperty.Register("IsOpen", typeof(bool), typeof(DockingWindow));
    public static readonly DependencyProperty IsSelectedProperty = DependencyProperty.Register("IsSelected", typeof(bool), typeof(DockingWindow));

    protected DockingWindow() { }

    protected DockingWindow(DockSite dockSite) { DockSite = dockSite; }

    public string Title { get; set; }

    public bool? CanClose { get; set; }

    /// <summary>The colour the window's tab is tinted with.</summary>
    public Color TabTintColor { get; set; }

    public Guid UniqueId { get; } = Guid.NewGuid();

    public DockingWindowState State { get; set; }

    /// <summary>The dock site that the window is registered with.</summary>
    public DockSite DockSite
    {
      get { return (DockSite) GetValue(DockSite.DockSiteProperty); }
      internal set { SetValue(DockSite.DockSiteProperty, value); }
    }

    public void Activate() => Activate(true);

    public void Activate(bool focus)
    {
      SetValue(IsOpenProperty, true);
      SetValue(IsSelectedProperty, true);
      DockSite?.OnWindowActivated(this);
      if (focus) Focus();
    }

    public void Close()
    {
      SetValue(IsOpenProperty, false);
      DockSite?.OnWindowClosed(this);
    }

    /// <summary>Closes the window and removes it from its dock site.</summary>
    public void Destroy()
    {
      Close();
      DockSite?.Unregister(this);
    }
  }
}
