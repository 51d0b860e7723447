/*
 * WPF validation rule for the diff tool path field. The value must be a non-empty string with no
 * invalid path characters, and it must be an absolute path, already written in its parsed full
 * form, that names an existing file.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using JetBrains.Application.I18n;
using JetBrains.PsiFeatures.UIInteractive.Features.Resources;
using JetBrains.Util;

namespace JetBrains.DotPeek.Diff {
  public class DiffToolPathValidationRule : ValidationRule {
    public override ValidationResult Validate(object value, CultureInfo cultureInfo) {
      var settingValue = value as string;

      if (string.IsNullOrEmpty(settingValue)) {
        return new ValidationResult(false, Strings.PathMustBeANonEmptyString_Text);
      }

      var indexOfInvalidChar = settingValue.IndexOfAny(FileSystemDefinition.InvalidPathChars);
      if (indexOfInvalidChar != -1) {
        // The position is reported one-based: an invalid character at index 3 is reported as
        // position 4.
        return new ValidationResult(false, Strings.InvalidCharacter_AtPosition__Text.Format(settingValue[indexOfInvalidChar], indexOfInvalidChar + 1));
      }

      try {
        // check whether the path is valid
        var filePath = FileSystemPath.Parse(settingValue);
        if (!filePath.IsAbsolute) {
          return new ValidationResult(false, Strings.PathIsRelative_Text);
        }

        // Rejects text that differs from the parsed path's full form, so only input already in
        // that form passes.
        if (filePath.FullPath != settingValue) {
          return new ValidationResult(false, Strings.InvalidPathFormat_Text);
        }

        if (!filePath.ExistsFile) {
          return new ValidationResult(false, Strings.FileDoesNotExist_Text);
        }
      } catch (InvalidPathException x) {
        // Parsing failures surface the exception's own message as the validation error.
        return new ValidationResult(false, x.Message);
      }

      // ok, value seems fine
      return new ValidationResult(true, null);
    }
  }
}
