// Stand-in for the platform's document settings component.
using JetBrains.Application;

namespace JetBrains.DocumentModel
{
  [ShellComponent]
  public class DocumentSettings
  {
  }
}
