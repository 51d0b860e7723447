/*
 * Code-behind for the font family and size view, which loads its XAML content, plus a converter
 * that XAML can use inline.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using JetBrains.Application.UI.Automation;
using JetBrains.DotPeek.Options.Pages.ViewModel;

namespace JetBrains.DotPeek.Options.Pages.View
{
  [ViewAttribute(ViewKind.ALL)]
  public partial class FontFamilyAndSizeView : IView<FontFamilyAndSizeViewModel>
  {
    public FontFamilyAndSizeView() => InitializeComponent();
  }

  class FontFamilyToWeightConverter : MarkupExtension, IValueConverter
  {
    /// <summary>
    /// Ignores its input: every family, including null, maps to FontWeights.Regular.
    /// </summary>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => FontWeights.Regular;
    /// <summary>
    /// Only one-way bindings work, because converting back throws.
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    public override object ProvideValue(IServiceProvider serviceProvider) => this;
  }
}
