// Stand-in for the platform's dialog helpers.
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using JetBrains.Annotations;

namespace JetBrains.PsiFeatures.UIInteractive.Features
{
  public static class DialogUtil
  {
    /// <summary>Whether no element under the given one has a validation error.</summary>
    public static bool IsValid([NotNull] DependencyObject element)
      => !Validation.GetHasError(element) && LogicalTreeHelper.GetChildren(element).OfType<DependencyObject>().All(IsValid);
  }
}
