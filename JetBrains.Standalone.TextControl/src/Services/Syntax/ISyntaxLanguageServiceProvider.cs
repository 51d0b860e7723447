/*
 * Declares a hook that registers services on a given non-null Actipro syntax language.
 */
using ActiproSoftware.Text;
using JetBrains.Annotations;

namespace JetBrains.Standalone.TextControl.Services.Syntax
{
  [PublicAPI]
  public interface ISyntaxLanguageServiceProvider
  {
    void RegisterServices([NotNull] ActiproSoftware.Text.ISyntaxLanguage syntaxLanguage);
  }
}
