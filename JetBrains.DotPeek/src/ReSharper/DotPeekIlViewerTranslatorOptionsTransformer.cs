/*
 * Overrides the IL viewer's translator options transformer so the option for replacing invalid
 * identifier characters passes through unchanged.
 */
using JetBrains.Application.Parts;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.ExternalSources.ILViewer;

namespace JetBrains.DotPeek.ReSharper
{
  // ReSharper disable once UnusedType.Global
  [SolutionComponent(Instantiation.ContainerAsyncPrimaryThread)]
  public class DotPeekIlViewerTranslatorOptionsTransformer : IlViewerTranslatorOptionsTransformer
  {
    /// <summary>
    /// Identity transform: true stays true and false stays false.
    /// </summary>
    protected override bool TransformReplaceInvalidCharactersInIdentifiers(bool replaceInvalidCharactersInIdentifiers)
    {
      return replaceInvalidCharactersInIdentifiers;
    }
  }
}
