/*
 * Renders ProjectAssemblyFileOccurrence nodes in the occurrence browser tree. The constructor
 * registers the presenting method for that type. Each node is drawn with the assembly icon, the
 * file's full path, and, when there is one, a name/version/platform suffix in parentheses in the
 * additional-info style.
 */
using JetBrains.UI.TreeView;
using JetBrains.CommonControls;
using JetBrains.TreeModels;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Feature.Services.Tree;
using JetBrains.ReSharper.Feature.Services.Util;
using JetBrains.ReSharper.Features.Shared.TreePsiBrowser;
using JetBrains.ReSharper.Resources.Shell;
using JetBrains.UI.RichText;

namespace JetBrains.DotPeek.GotoAssembly
{
  public class AssemblyFileOccurrenceBrowserPresenter : OccurrenceBrowserPresenter
  {
    public AssemblyFileOccurrenceBrowserPresenter(ISolution solution)
      : base(solution)
    {
      this.Present<ProjectAssemblyFileOccurrence>(PresentProjectAssemblyFileOccurrence);
    }

    protected virtual void PresentProjectAssemblyFileOccurrence(ProjectAssemblyFileOccurrence value,
      IPresentableItem item, TreeModelNode modelNode, PresentationState state)
    {
      var assemblyFile = value.AssemblyFile;

      // Clearing first leaves exactly one icon, even if the item already carried images.
      item.Images.Clear();
      item.Images.Add(Shell.Instance.GetComponent<ProjectModelIcons>().AssemblyIcon);
      item.RichText = new RichText(assemblyFile.Location.FullPath);

      var text = AssemblyVersionUtil.PresentNameVersionPlatform(assemblyFile);
      // An empty result from PresentNameVersionPlatform adds nothing, so the node shows the bare
      // path rather than a trailing " ()".
      if (text != "")
        item.RichText.Append(" (" + text + ")", TreeModelBrowserPresenter.AdditionalInfoTextStyle);
    }
  }
}
