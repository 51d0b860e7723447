/*
 * Renders assembly-file occurrences in a tree browser. The constructor registers a handler for
 * ProjectAssemblyFileOccurrence with the base presenter. That handler fills each tree item with
 * the assembly icon and the file location, plus a suffix with the name, version, platform and
 * framework.
 */
using JetBrains.Application.Navigation.Goto.GotoAction;
using JetBrains.Application.UI.Controls.TreeView;
using JetBrains.Application.UI.Controls.Utils;
using JetBrains.Application.UI.TreeModels;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Feature.Services.Tree;
using JetBrains.ReSharper.Feature.Services.Util;
using JetBrains.ReSharper.Resources.Shell;
using JetBrains.UI.RichText;

namespace JetBrains.DotPeek.GotoAssembly
{
  /// <summary>
  /// Provides presenter for <see cref="ProjectAssemblyFileOccurrence"/>.
  /// </summary>
  public class AssemblyFileOccurrenceBrowserPresenter : OccurrenceBrowserPresenter
  {
    public AssemblyFileOccurrenceBrowserPresenter(ISolution solution)
      : base(solution)
    {
      // The handler is registered in the constructor, so it is in place before any node is
      // presented. Derived classes change presentation by overriding the virtual handler.
      Present<ProjectAssemblyFileOccurrence>(PresentProjectAssemblyFileOccurrence);
    }

    protected virtual void PresentProjectAssemblyFileOccurrence(ProjectAssemblyFileOccurrence value, IPresentableItem item,
                       TreeModelNode modelNode, PresentationState state)
    {
      var assemblyFile = value.AssemblyFile;

      // Clearing first removes any images already on the item, leaving only the assembly icon.
      item.Images.Clear();
      item.Images.Add(Shell.Instance.GetComponent<ProjectModelIcons>().AssemblyIcon);
      item.RichText = new RichText(assemblyFile.Location.ToString());
      string nameVersionPlatformFramework = AssemblyVersionUtil.PresentNameVersionPlatformFramework(assemblyFile);
      // An empty result adds nothing. A non-empty result X is appended as " (X)" in the
      // additional-info style.
      if (nameVersionPlatformFramework != "")
        item.RichText.Append(" (" + nameVersionPlatformFramework + ")", OccurrenceStyles.AdditionalInfoTextStyle);
    }
  }
}
