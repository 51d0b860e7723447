// Stand-in for the platform's change of the translator options for the IL viewer: invalid identifier characters are kept as they are.
using JetBrains.Annotations;
using JetBrains.ReSharper.Feature.Services.ExternalSources.MetadataTranslator;

namespace JetBrains.ReSharper.ExternalSources.ILViewer
{
  public class IlViewerTranslatorOptionsTransformer
  {
    /// <summary>The options of the IL viewer: the translator options, with the viewer's choice on invalid identifier characters.</summary>
    [NotNull]
    public MetadataTranslatorOptions Transform([NotNull] MetadataTranslatorOptions options)
    {
      options.ReplaceInvalidCharactersInIdentifiers = TransformReplaceInvalidCharactersInIdentifiers(options.ReplaceInvalidCharactersInIdentifiers);
      return options;
    }

    protected virtual bool TransformReplaceInvalidCharactersInIdentifiers(bool replaceInvalidCharactersInIdentifiers) => false;
  }
}
