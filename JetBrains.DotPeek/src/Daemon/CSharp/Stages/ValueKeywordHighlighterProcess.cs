/*
 * Highlights the identifier value as a keyword where it is the implicit parameter of a setter,
 * event adder or event remover. VisitNode keeps only identifiers whose text is exactly value. It
 * rejects those directly preceded by a dot token. It then calls InsideAccessor, which climbs the
 * ancestors; only a value inside a set, add or remove accessor gets the DotPeek keyword
 * highlighting.
 */
using System;
using JetBrains.Annotations;
using JetBrains.Application.Settings;
using JetBrains.ReSharper.Daemon.CSharp.Stages;
using JetBrains.ReSharper.Feature.Services.Daemon;
using JetBrains.ReSharper.Psi.CSharp.Impl.Tree;
using JetBrains.ReSharper.Psi.CSharp.Tree;
using JetBrains.ReSharper.Psi.Tree;


namespace JetBrains.DotPeek.Daemon.CSharp.Stages
{
  internal class ValueKeywordHighlighterProcess : CSharpIncrementalDaemonStageProcessBase
  {
    static private string ValueKeyword = "value";
    static private string DotToken = ".";

    public ValueKeywordHighlighterProcess(IDaemonProcess process, [NotNull] IContextBoundSettingsStore settingsStore, ICSharpFile file)
      : base(process, settingsStore, file)
    {
    }

    public override void VisitNode(JetBrains.ReSharper.Psi.Tree.ITreeNode element, IHighlightingConsumer consumer)
    {
      var identifier = element as ICSharpIdentifier;
      if (identifier == null)
        return;
      if (string.Equals(element.GetText(), ValueKeyword, StringComparison.Ordinal))
      {
        // Rejects member accesses such as settings.value, where the dot token is the identifier's
        // immediate previous sibling.
        if (DotOnTheLeft((identifier)))
          return;
        if (InsideAccessor(identifier))
        {
          consumer.AddHighlighting(new CSharpIdentifierHighlighting("DotPeek keyword", element.GetDocumentRange()));
        }
      }
    }

    private bool DotOnTheLeft(JetBrains.ReSharper.Psi.Tree.ITreeNode element)
    {
      // A previous sibling that is missing or is not a token counts as no dot.
      var token = element.PrevSibling as CSharpTokenBase;
      if (token == null)
        return false;
      var tokenNodeType = token.GetTokenType();
      return string.Equals(tokenNodeType.TokenRepresentation, DotToken, StringComparison.Ordinal);
    }

    /// <summary>
    /// Walks every ancestor instead of stopping at the first accessor, so a value inside a lambda
    /// in a setter still matches. In a getter the walk passes the get accessor, runs off the root
    /// to null and returns false.
    /// </summary>
    private bool InsideAccessor(JetBrains.ReSharper.Psi.Tree.ITreeNode element)
    {
      var node = element.Parent;
      while (node != null)
      {
        if (node is IAccessorDeclaration)
        {
          var accessorDeclaration = node as IAccessorDeclaration;
          if (accessorDeclaration.Kind == JetBrains.ReSharper.Psi.AccessorKind.ADDER
            || accessorDeclaration.Kind == JetBrains.ReSharper.Psi.AccessorKind.REMOVER
            || accessorDeclaration.Kind == JetBrains.ReSharper.Psi.AccessorKind.SETTER)
          {
            return true;
          }
        }
        node = node.Parent;
      }
      return false;
    }
  }
}
