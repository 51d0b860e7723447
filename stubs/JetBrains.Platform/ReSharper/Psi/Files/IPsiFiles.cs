// Stand-in for the platform's PSI files: whether every document has been parsed again since it changed.
namespace JetBrains.ReSharper.Psi.Files
{
  public interface IPsiFiles
  {
    bool AllDocumentsAreCommitted { get; }

    void AssertAllDocumentAreCommitted();
  }
}
