// Stand-in for the platform's rule of which C# tokens are contextual keywords: identifier tokens spelled as one.
using System;
using System.Collections.Generic;
using JetBrains.ReSharper.Psi.CSharp.Impl.Tree;

namespace JetBrains.ReSharper.Psi.CSharp.Util
{
  public static class ContextualKeywordUtil
  {
    private static readonly HashSet<string> ourWords = new HashSet<string>(StringComparer.Ordinal)
    {
      "add", "alias", "ascending", "async", "await", "by", "descending", "dynamic", "equals", "from", "get", "global",
      "group", "into", "join", "let", "nameof", "on", "orderby", "partial", "remove", "select", "set", "value", "var",
      "when", "where", "yield"
    };

    public static bool ShouldBeHighlightedAsKeyword(CSharpTokenBase token)
      => !token.GetTokenType().IsKeyword && ourWords.Contains(token.GetText());
  }
}
