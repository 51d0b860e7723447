/*
 * Finds the file behind the project item in the data context, returning null when there is no
 * project item or its location is empty or isn't an existing file.
 */
using JetBrains.Annotations;
using JetBrains.Application.DataContext;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.DataContext;
using JetBrains.Util;

namespace JetBrains.DotPeek.Actions
{
  public static class DocumentWindowUtil
  {
    [CanBeNull]
    public static FileSystemPath TryGetDocumentFile(IDataContext context)
    {
      var projectItem = context.GetData(ProjectModelDataConstants.PROJECT_MODEL_ELEMENT) as IProjectItem;
      if (projectItem == null)
        return null;

      var itemPath = projectItem.Location;
      // Save As relies on this null both to hide itself and to skip copying.
      if (itemPath.IsEmpty || !itemPath.ExistsFile)
        return null;

      return itemPath;
    }
  }
}
