// Stand-in for the platform's kinds of change of a code element.
namespace JetBrains.ReSharper.Psi
{
  public enum PsiChangedElementType { ContentsChanged, SourceContentsChanged, InvalidateCached }
}
