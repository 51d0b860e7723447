// Stand-in for the platform's presenter of occurrences (search results) in a tree browser: an occurrence by its text as the shell's
// occurrence presenters give it.
using JetBrains.Annotations;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Feature.Services.Occurrences;
using JetBrains.ReSharper.Features.Shared.TreePsiBrowser;

namespace JetBrains.ReSharper.Feature.Services.Tree
{
  public class OccurrenceBrowserPresenter : TreeModelBrowserPresenter
  {
    public OccurrenceBrowserPresenter([CanBeNull] ISolution solution)
    {
      Present<IOccurrence>((occurrence, item, node, state)
        => item.RichText = Resources.Shell.Shell.Instance.Components.GetComponents<IOccurrencePresenter>().Present(occurrence).ToString());
    }

    /// <summary>Whether a group shows how many occurrences it holds.</summary>
    public bool ShowOccurrenceCount { get; set; }
  }
}
