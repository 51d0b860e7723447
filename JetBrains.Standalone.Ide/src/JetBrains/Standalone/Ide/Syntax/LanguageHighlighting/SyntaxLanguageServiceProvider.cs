/*
 * Configures syntax highlighting per project file type: each provider below is tagged with a file
 * type attribute and, when asked to register services, loads a language definition from a matching
 * syntax resource into the supplied language object.
 */
using ActiproSoftware.Text;
using ActiproSoftware.Text.Implementation;
using JetBrains.ProjectModel;
using JetBrains.Standalone.TextControl.Services.Syntax;
using JetBrains.Standalone.TextControl.Services.Syntax.SyntaxResources;

namespace JetBrains.Standalone.Ide.Syntax.LanguageHighlighting
{
	/// <summary>
	/// The attribute ties this provider to VB project files; the XAML and XML providers differ only
	/// in attribute and resource.
	/// </summary>
	[ProjectFileType(typeof(VBProjectFileType))]
    public class VBSyntaxLanguageServiceProvider : ISyntaxLanguageServicePerProjectFileProvider
    {
        public void RegisterServices(ISyntaxLanguage syntaxLanguage)
        {
            // A new serializer is created on each call, so no serializer instance is shared
            // between calls or languages.
            new SyntaxLanguageDefinitionSerializer().InitializeFromStream(syntaxLanguage,
                SyntaxResources.VB);
        }
    }

    [ProjectFileType(typeof(XamlProjectFileType))]
    public class XamlSyntaxLanguageServiceProvider : ISyntaxLanguageServicePerProjectFileProvider
    {
        public void RegisterServices(ISyntaxLanguage syntaxLanguage)
        {
            new SyntaxLanguageDefinitionSerializer().InitializeFromStream(syntaxLanguage,
                SyntaxResources.Xaml);
        }
    }

    [ProjectFileType(typeof(XmlProjectFileType))]
    public class XmlSyntaxLanguageServiceProvider : ISyntaxLanguageServicePerProjectFileProvider
    {
        public void RegisterServices(ISyntaxLanguage syntaxLanguage)
        {
            new SyntaxLanguageDefinitionSerializer().InitializeFromStream(syntaxLanguage, 
                SyntaxResources.Xml);
        }
    }
}
