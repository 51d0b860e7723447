// Stand-in for the platform's presenter of occurrences (search results) in a tree browser.
using JetBrains.Annotations;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Features.Shared.TreePsiBrowser;

namespace JetBrains.ReSharper.Feature.Services.Tree
{
  public class OccurrenceBrowserPresenter : TreeModelBrowserPresenter
  {
    public OccurrenceBrowserPresenter([CanBeNull] ISolution solution) { }

    /// <summary>Whether a group shows how many occurrences it holds.</summary>
    public bool ShowOccurrenceCount { get; set; }
  }
}
