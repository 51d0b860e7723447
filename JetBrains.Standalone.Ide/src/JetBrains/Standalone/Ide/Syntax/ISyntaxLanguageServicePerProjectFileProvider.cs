using ActiproSoftware.Text;
using JetBrains.Annotations;

namespace JetBrains.Standalone.Ide.Syntax
{
  /// <summary>
  /// Registers the services of the syntax language of one project file type, the one named by its
  /// <c>ProjectFileType</c> attribute.
  /// </summary>
  public interface ISyntaxLanguageServicePerProjectFileProvider
  {
    void RegisterServices([NotNull] ISyntaxLanguage syntaxLanguage);
  }
}
