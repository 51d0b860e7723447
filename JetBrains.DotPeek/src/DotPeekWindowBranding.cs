using System.IO;
using System.Windows;
using System.Windows.Media.Imaging;
using JetBrains.Application;
using JetBrains.Application.BuildScript.Application;
using JetBrains.DotPeekCommon.src;

namespace JetBrains.DotPeek
{
  /// <summary>
  /// The program's names and icon on its windows: the company and product of the product defines, and the
  /// icon of the product resources.
  /// </summary>
  [ShellComponent]
  public class DotPeekWindowBranding : IWindowBranding
  {
    public string CompanyName => Defines.CompanyName;

    public string ProductDisplayName => Defines.ProductName;

    public void SetIconWpf(Window window)
    {
      window.Icon = BitmapFrame.Create(new MemoryStream(DotPeekProductResources.ProductIcon));
    }
  }
}
