// Stand-in for Actipro's tabbed MDI host: the document area of a workspace.
using System.Windows;
using System.Windows.Controls;

namespace ActiproSoftware.Windows.Controls.Docking
{
  public class TabbedMdiHost : ContentControl
  {
    /// <summary>
    /// Only stored; no tab in this stub closes on a middle click.
    /// </summary>
    public static readonly DependencyProperty CanDocumentsCloseOnMiddleClickProperty = DependencyProperty.RegisterAttached("CanDocumentsCloseOnMiddleClick", typeof(bool), typeof(TabbedMdiHost), new PropertyMetadata(true));

    public bool CanDocumentsCloseOnMiddleClick
    {
      get { return (bool) GetValue(CanDocumentsCloseOnMiddleClickProperty); }
      set { SetValue(CanDocumentsCloseOnMiddleClickProperty, value); }
    }
  }
}
