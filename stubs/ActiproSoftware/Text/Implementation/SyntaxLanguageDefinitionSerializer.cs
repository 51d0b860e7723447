// Stand-in for Actipro's reader of language definitions: it gives the language a lexer made from the
// definition's rules. A rule is a <Scope> (start and end patterns, each with its token key), a
// <RegexPatternGroup> (TokenKey, Pattern) or an <ExplicitPatternGroup> (TokenKey, Patterns: words apart);
// at each place the first rule that matches there makes the token.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using ActiproSoftware.Text.Lexing;

namespace ActiproSoftware.Text.Implementation
{
  public class SyntaxLanguageDefinitionSerializer
  {
    public void InitializeFromStream(ISyntaxLanguage language, Stream stream)
    {
      var rules = XDocument.Load(stream).Descendants().Where(e => e.Parent != null && e.Parent.Name.LocalName == "Lexer")
        .Select(e => new Rule(e)).ToList();
      language.RegisterService<ILexer>(new RuleLexer(rules));
    }

    private class Rule
    {
      public readonly string Key, EndKey;
      public readonly Regex Start, End;

      public Rule(XElement e)
      {
        string Attr(string name) => (string) e.Attribute(name);
        switch (e.Name.LocalName)
        {
          case "Scope":
            Key = Attr("StartTokenKey");
            EndKey = Attr("EndTokenKey");
            Start = new Regex(@"\G(?:" + Attr("StartPattern") + ")");
            End = new Regex(Attr("EndPattern"));
            break;
          case "ExplicitPatternGroup":
            Key = Attr("TokenKey");
            Start = new Regex(@"\G(?:" + string.Join("|", Attr("Patterns").Split(' ').Where(p => p.Length > 0)
              .Select(p => Regex.Escape(p) + (char.IsLetterOrDigit(p[p.Length - 1]) ? @"\b" : ""))) + ")");
            break;
          default:
            Key = Attr("TokenKey");
            Start = new Regex(@"\G(?:" + Attr("Pattern") + ")");
            break;
        }
      }
    }

    private class Token : IToken
    {
      public Token(string key, int start, int end)
      {
        Key = key;
        StartOffset = start;
        EndOffset = end;
      }

      public string Key { get; }
      public int StartOffset { get; }
      public int EndOffset { get; }
    }

    private class RuleLexer : ILexer
    {
      private readonly List<Rule> myRules;

      public RuleLexer(List<Rule> rules) { myRules = rules; }

      public IEnumerable<IToken> Lex(ITextSnapshot snapshot)
      {
        var text = snapshot.Text;
        var offset = 0;
        while (offset < text.Length)
        {
          Match match = null;
          var rule = myRules.FirstOrDefault(r => (match = r.Start.Match(text, offset)).Success && match.Length > 0);
          if (rule == null)
          {
            yield return new Token("Default", offset, ++offset);
            continue;
          }
          yield return new Token(rule.Key, offset, offset += match.Length);
          if (rule.End == null) continue;
          // A scope runs to its end pattern, or to the end of the text.
          var end = rule.End.Match(text, offset);
          var endStart = end.Success ? end.Index : text.Length;
          if (endStart > offset) yield return new Token(rule.Key + "Text", offset, endStart);
          offset = endStart + (end.Success ? end.Length : 0);
          if (end.Success) yield return new Token(rule.EndKey, endStart, offset);
        }
      }
    }
  }
}
