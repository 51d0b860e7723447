// Stand-in for the platform's colouring of a C# identifier with the text attributes of an id.
using JetBrains.DocumentModel;
using JetBrains.ReSharper.Feature.Services.Daemon;

namespace JetBrains.ReSharper.Daemon.CSharp.Stages
{
  public class CSharpIdentifierHighlighting : IHighlighting
  {
    public CSharpIdentifierHighlighting(string attributeId, DocumentRange range)
    {
    }
  }
}
