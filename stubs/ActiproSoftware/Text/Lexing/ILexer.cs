// Stand-in for Actipro's lexer service of a syntax language.
using System.Collections.Generic;

namespace ActiproSoftware.Text.Lexing
{
  public interface ILexer
  {
    IEnumerable<IToken> Lex(ITextSnapshot snapshot);
  }
}
