/*
 * Maps lexer tokens to outlining actions for C# text: curly brace blocks, multi-line comments and
 * XML comments. A stack of flags pairs each closing brace with the definition its opening brace
 * used. A "NotDefinition" token marks the next opening brace as a non-implementation node with the
 * key "Namespace". Example: NotDefinition { { } } pushes true (Namespace) and then false
 * (CurlyBrace); the first close pops false and ends CurlyBrace, the second pops true and ends
 * Namespace.
 */
using System.Collections.Generic;
using ActiproSoftware.Windows.Controls.SyntaxEditor;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Outlining;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Outlining.Implementation;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Lexing;

namespace JetBrains.Standalone.Ide.Syntax.LanguageHighlighting
{
  class SyntaxEditorCSharpOutliningSource : TokenOutliningSourceBase
  {
    private readonly OutliningNodeDefinition myCurlyBraceDefinition;
    private readonly OutliningNodeDefinition myMultiLineCommentDefinition;
    private readonly OutliningNodeDefinition myNotDefinition;
    private readonly OutliningNodeDefinition myXmlCommentDefinition;
    /// <summary>
    /// One entry per currently open brace: true when that brace opened a non-implementation node.
    /// </summary>
    private readonly Stack<bool> myCurlyBraceState = new Stack<bool>();
    /// <summary>
    /// Set by a NotDefinition token and cleared only at the next brace, so comments or other tokens
    /// in between do not reset it.
    /// </summary>
    private bool myLastIsNotDefinition;

    public SyntaxEditorCSharpOutliningSource(ITextSnapshot snapshot)
      : base(snapshot)
    {
      myCurlyBraceDefinition = new OutliningNodeDefinition("CurlyBrace") { IsImplementation = true};
      // Multi-line comments start collapsed; XML comments below start expanded.
      myMultiLineCommentDefinition = new OutliningNodeDefinition("MultiLineComment") { IsImplementation = true, IsDefaultCollapsed = true };
      myNotDefinition = new OutliningNodeDefinition("Namespace") { IsImplementation = false};
      myXmlCommentDefinition = new OutliningNodeDefinition("XmlCommentDefinition") { IsImplementation = true, IsDefaultCollapsed = false };
    }

    protected override OutliningNodeAction GetNodeActionForToken(IToken token, out IOutliningNodeDefinition definition)
    {
      switch (token.Key)
      {
        case "NotDefinition":
          myLastIsNotDefinition = true;
          definition = null;
          return OutliningNodeAction.None;
        case "XmlCommentStartDelimiter":
          definition = myXmlCommentDefinition;
          return OutliningNodeAction.Start;
        case "XmlCommentEndDelimiter":
          definition = myXmlCommentDefinition;
          return OutliningNodeAction.End;
        case "MultiLineCommentStartDelimiter":
          definition = myMultiLineCommentDefinition;
          return OutliningNodeAction.Start;
        case "MultiLineCommentEndDelimiter":
          definition = myMultiLineCommentDefinition;
          return OutliningNodeAction.End;
        case "OpenCurlyBrace":
          // The flag is pushed before it is cleared, so the matching close brace can recover it.
          myCurlyBraceState.Push(myLastIsNotDefinition);
          definition = myLastIsNotDefinition ? myNotDefinition : myCurlyBraceDefinition;
          myLastIsNotDefinition = false;
          return OutliningNodeAction.Start;
        case "CloseCurlyBrace":
          myLastIsNotDefinition = false;
          if (myCurlyBraceState.Count == 0)
          {
            // A close brace with nothing on the stack, as in unbalanced text, ends a
            // non-implementation node and leaves the stack empty.
            definition = myNotDefinition;
          }
          else
          {
            definition = myCurlyBraceState.Pop() ? myNotDefinition : myCurlyBraceDefinition;
          }
          return OutliningNodeAction.End;
        default:
          definition = null;
          return OutliningNodeAction.None;
      }
    }
  }
}
