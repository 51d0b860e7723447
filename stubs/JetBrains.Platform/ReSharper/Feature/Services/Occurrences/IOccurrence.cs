// Stand-in for the platform's search result that can be shown and navigated to.
using JetBrains.Annotations;
using JetBrains.Application.UI.PopupLayout;
using JetBrains.IDE;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Feature.Services.Occurrences.OccurrenceInformation;

namespace JetBrains.ReSharper.Feature.Services.Occurrences
{
  public interface IOccurrence
  {
    OccurrenceType OccurrenceType { get; }
    bool IsValid { get; }
    [CanBeNull] ISolution GetSolution();
    bool Navigate([NotNull] ISolution solution, [NotNull] PopupWindowContextSource windowContext, bool transferFocus, TabOptions tabOptions = TabOptions.Default);
    [NotNull] string DumpToString();
    OccurrencePresentationOptions PresentationOptions { get; set; }
    [NotNull] OccurrenceMergeContext MergeContext { get; }
  }
}
