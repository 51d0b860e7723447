/*
 * Extension on IDataContext that returns the on-disk path of the context's project item, or null
 * when there is no project item or its location does not name an existing file.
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
    public static FileSystemPath TryGetDocumentFile(this IDataContext context)
    {
      var projectElement = context.GetData(ProjectModelDataConstants.PROJECT_MODEL_ELEMENT) as IProjectItem;
      if (projectElement == null)
        return null;

      var uri = projectElement.Location;
      // Both an empty location and a missing file give null.
      if (uri.IsEmpty || !uri.ExistsFile)
      {
        return null;
      }
      return uri;
    }
  }
}
