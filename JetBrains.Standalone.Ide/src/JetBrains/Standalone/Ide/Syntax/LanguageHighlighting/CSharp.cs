/*
 * Registers editor syntax services per project file type: C# files get a language definition from
 * an embedded resource, token-based outlining and collapsed-region adornment and tagger providers,
 * while HTML files get only the definition.
 */
using ActiproSoftware.Text;
using ActiproSoftware.Text.Implementation;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Adornments.Implementation;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Outlining.Implementation;
using JetBrains.ProjectModel;
using JetBrains.Standalone.TextControl.Services.Collapse;
using JetBrains.Standalone.TextControl.Services.Syntax;
using JetBrains.Standalone.TextControl.Services.Syntax.SyntaxResources;

namespace JetBrains.Standalone.Ide.Syntax.LanguageHighlighting
{
  /// <summary>
  /// The attribute ties this provider to C# project files.
  /// </summary>
  [ProjectFileType(typeof(CSharpProjectFileType))]
  public class CSharpSyntaxLanguageServiceProvider : ISyntaxLanguageServicePerProjectFileProvider
  {
    public void RegisterServices(ISyntaxLanguage syntaxLanguage)
    {
      // Fills syntaxLanguage from the C# definition resource before the outliner and collapse
      // services are added to it.
      new SyntaxLanguageDefinitionSerializer().
        InitializeFromStream(syntaxLanguage, SyntaxResources.CSharp);

      syntaxLanguage.RegisterOutliner(
        new TokenOutliner<SyntaxEditorCSharpOutliningSource>());

      syntaxLanguage.RegisterService(
        new AdornmentManagerProvider<ActiproCollapsedRegionAdornmentManager>(
          typeof (ActiproCollapsedRegionAdornmentManager)));

      // Like the adornment provider above, this tagger provider is given its own type as its
      // constructor argument.
      syntaxLanguage.RegisterService(
        new ActiproCollapsedRegionTaggerProvider(
          typeof (ActiproCollapsedRegionTaggerProvider)));
    }
  }

  [ProjectFileType(typeof(HtmlProjectFileType))]
  public class HtmlSyntaxLanguageServiceProvider : ISyntaxLanguageServicePerProjectFileProvider
  {
    public void RegisterServices(ISyntaxLanguage syntaxLanguage)
    {
      // HTML registers no outliner or collapse services.
      new SyntaxLanguageDefinitionSerializer().
        InitializeFromStream(syntaxLanguage, SyntaxResources.Html);
    }
  }
}
