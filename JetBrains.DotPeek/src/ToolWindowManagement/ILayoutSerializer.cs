/*
 * Contract for saving window layout to a file and loading it back.
 */
using JetBrains.Annotations;
using JetBrains.Util;

namespace JetBrains.DotPeek.ToolWindowManagement
{
  public interface ILayoutSerializer
  {
    void LoadLayoutFromFile([CanBeNull] FileSystemPath path);
    void SaveLayoutToFile([CanBeNull] FileSystemPath path);
  }
}
