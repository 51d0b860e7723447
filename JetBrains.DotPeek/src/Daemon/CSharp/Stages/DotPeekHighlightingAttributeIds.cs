/*
 * Holds the string key under which dotPeek registers its keyword highlighting attribute.
 */
namespace JetBrains.DotPeek.Daemon.CSharp.Stages
{
  public static class DotPeekHighlightingAttributeIds
  {
    public const string KeywordAttribute = "DotPeek keyword";
  }
}
