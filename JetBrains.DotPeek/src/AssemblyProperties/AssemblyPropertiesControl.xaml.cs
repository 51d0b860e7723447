/*
 * Code-behind for the properties layout, a page tree beside a content area, loaded by
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace JetBrains.DotPeek.AssemblyProperties
{
  public partial class AssemblyPropertiesControl : UserControl
  {
    public AssemblyPropertiesControl() => this.InitializeComponent();
  }
}
