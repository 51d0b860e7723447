// Stand-in for the platform's marker of a typed integer that counts document columns.
namespace JetBrains.DocumentModel
{
  public struct DocColumn
  {
  }
}
