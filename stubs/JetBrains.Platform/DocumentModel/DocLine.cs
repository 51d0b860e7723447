// Stand-in for the platform's marker of a typed integer that counts document lines.
namespace JetBrains.DocumentModel
{
  public struct DocLine
  {
  }
}
