// Stand-in for Actipro's code document: a text document with a syntax language.
namespace ActiproSoftware.Text
{
  public interface ICodeDocument : ITextDocument
  {
    ISyntaxLanguage Language { get; set; }
  }
}
