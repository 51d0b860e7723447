// Stand-in for the platform's search result that is a declared element (a type, member or namespace).
using JetBrains.Annotations;
using JetBrains.Application.UI.PopupLayout;
using JetBrains.IDE;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Feature.Services.Navigation;
using JetBrains.ReSharper.Feature.Services.Occurrences.OccurrenceInformation;
using JetBrains.ReSharper.Psi;

namespace JetBrains.ReSharper.Feature.Services.Occurrences
{
  public class DeclaredElementOccurrence : IOccurrence
  {
    private readonly IDeclaredElement myElement;
    private OccurrenceMergeContext myMergeContext;

    public DeclaredElementOccurrence([NotNull] IDeclaredElement element, OccurrenceType occurrenceType = OccurrenceType.Occurrence)
    {
      myElement = element;
      OccurrenceType = occurrenceType;
      PresentationOptions = OccurrencePresentationOptions.DefaultOptions;
    }

    [CanBeNull] public IDeclaredElement GetDeclaredElement() => myElement.IsValid() ? myElement : null;

    public OccurrenceType OccurrenceType { get; }
    public bool IsValid => myElement.IsValid();
    public ISolution GetSolution() => myElement.GetSolution();

    /// <summary>Goes to the element's declaration through the solution's navigation manager.</summary>
    public bool Navigate(ISolution solution, PopupWindowContextSource windowContext, bool transferFocus, TabOptions tabOptions = TabOptions.Default)
      => IsValid && solution.GetComponent<NavigationManager>().Navigate(myElement, NavigationOptions.FromWindowContext(windowContext, "DeclaredElementNavigation", transferFocus));

    public string DumpToString() => myElement.ToString();
    public OccurrencePresentationOptions PresentationOptions { get; set; }
    public OccurrenceMergeContext MergeContext => myMergeContext ?? (myMergeContext = new OccurrenceMergeContext(this));

    public override string ToString() => myElement.ToString();
  }
}
