/*
 * Checks the diff tool's command-line argument template. The WPF rule converts the bound value to
 * a string and hands it to a static check that uses no WPF types. The check requires a non-empty
 * string that contains both the $1 and $2 placeholders, and it reports the first condition that
 * fails as a localized message.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using JetBrains.Annotations;
using JetBrains.DotPeek.Resources;

namespace JetBrains.DotPeek.Diff {
  public class DiffToolCommandLineArgumentsValidationRule : ValidationRule {
    public override ValidationResult Validate(object value, CultureInfo cultureInfo) {
      // A value that is not a string becomes null through the as cast, so it fails as empty.
      return new ValidationResult(DiffToolCommandLineArguments.IsValidDiffToolArguments(value as string, out var errorContent), errorContent);
    }
  }

  /// <summary>
  /// The rule's check, apart from the WPF validation rule so that the diff navigator runs where WPF is missing.
  /// </summary>
  internal static class DiffToolCommandLineArguments {

    internal static bool IsValidDiffToolArguments([CanBeNull] string arguments, out string errorContent) {
      if (string.IsNullOrEmpty(arguments)) {
        errorContent = Strings.DiffToolArgumentsMustBeANonEmptyString_Text;
        return false;
      }

      // This is a plain substring test, and the order of the placeholders is not checked, so "$2
      // $1" also passes.
      if (!arguments!.Contains("$1")) {
        errorContent = Strings.DiffToolArgumentsMustContain1_Text;
        return false;
      }


      if (!arguments!.Contains("$2")) {
        errorContent = Strings.DiffToolArgumentsMustContain2_Text;
        return false;
      }

      // The error text is null only when the check succeeds.
      errorContent = null;
      return true;
    }
  }
}
