// Stand-in for the platform's search that a context search starts: its occurrences, found when asked.
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.Application.Progress;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Feature.Services.Occurrences;

namespace JetBrains.ReSharper.Feature.Services.Navigation.Requests
{
  public abstract class SearchRequest
  {
    [NotNull] public abstract ISolution Solution { get; }

    [NotNull] public abstract ICollection<IOccurrence> Search([NotNull] IProgressIndicator progressIndicator);
  }
}
