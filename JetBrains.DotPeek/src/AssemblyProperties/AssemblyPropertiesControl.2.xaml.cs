/*
 * Code-behind for a WPF user control; its constructor only loads the XAML layout.
 */
using System.Windows.Controls;

namespace JetBrains.DotPeek.AssemblyProperties
{
  public partial class AssemblyPropertiesControl : UserControl
  {
    public AssemblyPropertiesControl() {
      InitializeComponent();
    }
  }
}
