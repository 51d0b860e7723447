// Stand-in for Actipro's docking window: a content control that a dock site hosts as a tool or document window.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace ActiproSoftware.Windows.Controls.Docking
{
  public abstract class DockingWindow : ContentControl
  {
    public static readonly DependencyProperty ImageSourceProperty = DependencyProperty.Register("ImageSource", typeof(ImageSource), typeof(DockingWindow));
    public static readonly DependencyProperty IsOpenProperty = DependencyProperty.Register("IsOpen", typeof(bool), typeof(DockingWindow));
    public static readonly DependencyProperty IsSelectedProperty = DependencyProperty.Register("IsSelected", typeof(bool), typeof(DockingWindow));

    /// <summary>The docking commands change the window's state; a new tab group keeps it a document.</summary>
    protected DockingWindow()
    {
      Bind(DockingCommands.MakeFloating, () => State = DockingWindowState.Floating);
      Bind(DockingCommands.MakeDocked, () => State = DockingWindowState.Docked);
      Bind(DockingCommands.MakeDocument, () => State = DockingWindowState.Document);
      Bind(DockingCommands.ToggleWindowAutoHideState, () => State = State == DockingWindowState.AutoHide ? DockingWindowState.Docked : DockingWindowState.AutoHide);
      Bind(DockingCommands.MoveToNewHorizontalContainer, () => State = DockingWindowState.Document);
      Bind(DockingCommands.MoveToNewVerticalContainer, () => State = DockingWindowState.Document);
    }

    protected DockingWindow(DockSite dockSite) : this() { DockSite = dockSite; }

    private void Bind(RoutedCommand command, Action execute)
      => CommandBindings.Add(new CommandBinding(command, (sender, args) => { execute(); args.Handled = true; }, (sender, args) => args.CanExecute = args.Handled = true));

    /// <summary>A right click that nothing in the window took asks the dock site for the window's context menu.</summary>
    protected override void OnMouseRightButtonUp(MouseButtonEventArgs e)
    {
      base.OnMouseRightButtonUp(e);
      if (!e.Handled && DockSite != null) e.Handled = !DockSite.RaiseWindowContextMenu(this);
    }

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
      var opening = !(bool) GetValue(IsOpenProperty);
      SetValue(IsOpenProperty, true);
      SetValue(IsSelectedProperty, true);
      if (opening) DockSite?.OnWindowOpened(this);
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
