// Stand-in for the platform's change of the translator options for the IL viewer: invalid identifier characters are kept as they are.
namespace JetBrains.ReSharper.ExternalSources.ILViewer
{
  public class IlViewerTranslatorOptionsTransformer
  {
    protected virtual bool TransformReplaceInvalidCharactersInIdentifiers(bool replaceInvalidCharactersInIdentifiers) => false;
  }
}
