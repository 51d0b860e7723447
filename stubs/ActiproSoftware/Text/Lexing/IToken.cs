// Stand-in for Actipro's lexer token: its key and where it lies.
namespace ActiproSoftware.Text.Lexing
{
  public interface IToken
  {
    string Key { get; }

    int StartOffset { get; }

    int EndOffset { get; }
  }
}
