/*
 * Turns the project item in a data context into a native file path, returning null when there is
 * no project item or its location is empty or not an existing file.
 */
using JetBrains.Annotations;
using JetBrains.Application.DataContext;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.DataContext;
using JetBrains.Util;

namespace JetBrains.DotPeek.Utils
{
  public static class DocumentWindowUtil
  {
    [CanBeNull]
    public static FileSystemPath TryGetDocumentFile(IDataContext context)
    {
      var item = context.GetData(ProjectModelDataConstants.PROJECT_MODEL_ELEMENT) as IProjectItem;
      if (item == null)
        return null;

      VirtualFileSystemPath location = item.Location;
      if (location.IsEmpty || !location.ExistsFile)
        return null;

      return location.ToNativeFileSystemPath();
    }
  }
}
