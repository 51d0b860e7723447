using System.Windows;
using System.Windows.Controls;

namespace JetBrains.DotPeek.OpenFromGac
{
  /// <summary>
  /// Interaction logic for WaitSpinner.xaml
  /// </summary>
  public partial class WaitSpinner : UserControl
  {
    /// <summary>
    /// Loading starts the spinner's endless 1.2-second rotation through the Loaded trigger in its
    /// XAML.
    /// </summary>
    public WaitSpinner()
    {
      InitializeComponent();
    }
  }
}
