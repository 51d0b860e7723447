/*
 * Code-behind for the WPF view that shows a FontFamilyAndSizeViewModel. Alongside it is a one-way
 * value converter usable directly as a XAML markup extension.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using JetBrains.Application.UI.Automation;
using JetBrains.Application.UI.Controls.BindableTextBlock;
using JetBrains.DotPeek.Options.Pages.ViewModel;

namespace JetBrains.DotPeek.Options.Pages.View
{
  [View(ViewKind.Default)]
  public partial class FontFamilyAndSizeView : IView<FontFamilyAndSizeViewModel>
  {
    public FontFamilyAndSizeView()
    {
      InitializeComponent();
    }
  }

  /// <summary>
  /// Whatever family it receives, the converter always yields FontWeights.Regular.
  /// </summary>
  class FontFamilyToWeightConverter : MarkupExtension, IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      return FontWeights.Regular;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      // One-way only: converting back always throws.
      throw new NotSupportedException();
    }

    public override object ProvideValue(IServiceProvider serviceProvider)
    {
      // Returning itself lets XAML use the converter inline as a markup extension without
      // declaring a resource.
      return this;
    }
  }
}
