/*
 * Declares a service that measures non-null text and returns its baseline and Size through out
 * parameters.
 */
using System.Windows;
using JetBrains.Annotations;

namespace JetBrains.Standalone.TextControl.Services.Collapse
{
  public interface ISyntaxEditorTextSizeBuilder
  {
    void GetTextSizes([NotNull] string unicodeText, out double baseline, out Size size);
  }
}
