/*
 * Shows assembly-file search results in an occurrence browser tree. The constructor registers
 * PresentProjectAssemblyFileOccurence for ProjectAssemblyFileOccurence values. That method fills
 * each tree item with the assembly icon and the file's full path. When available, it adds a name,
 * version and platform suffix in parentheses, in the additional-info text style.
 */
using JetBrains.CommonControls;
using JetBrains.DataFlow;
using JetBrains.ProjectModel;
using JetBrains.Platform.ProjectModel.View;
using JetBrains.ReSharper.Feature.Services.Tree;
using JetBrains.UI.TreeView;
using JetBrains.TreeModels;
using JetBrains.Util;
using JetBrains.TextControl.DocumentMarkup;
using JetBrains.ReSharper.Resources.Shell;
using JetBrains.UI.Icons;
using JetBrains.UI.RichText;
using JetBrains.ReSharper.Feature.Services.Util;

namespace JetBrains.DotPeek.GotoAssembly
{
  public class AssemblyFileOccurenceBrowserPresenter : OccurenceBrowserPresenter
  {
    public AssemblyFileOccurenceBrowserPresenter()
    {
      Present<ProjectAssemblyFileOccurence>(PresentProjectAssemblyFileOccurence);
    }

    protected virtual void PresentProjectAssemblyFileOccurence(ProjectAssemblyFileOccurence value, IPresentableItem item, TreeModelNode modelNode, PresentationState state)
    {
      var assemblyFile = value.AssemblyFile;
      // Clearing first leaves the assembly icon added below as the item's only image.
      item.Images.Clear();

      item.Images.Add(Shell.Instance.GetComponent<ProjectModelIcons>().AssemblyIcon);
      item.RichText = new RichText(assemblyFile.Location.FullPath);
      var present = AssemblyVersionUtil.PresentNameVersionPlatform(assemblyFile);
      // An empty result means there is nothing to show, so no bare "()" is appended.
      if (present != "") 
       item.RichText.Append(" (" + present + ")", AdditionalInfoTextStyle);
    }
  }
}
