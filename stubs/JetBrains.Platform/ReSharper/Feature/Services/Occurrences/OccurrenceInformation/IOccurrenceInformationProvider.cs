// Stand-in for the platform's provider of what a kind of occurrence stands for: its type, member, namespace, range and project element.
using JetBrains.Annotations;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Psi;
using JetBrains.Util;

namespace JetBrains.ReSharper.Feature.Services.Occurrences.OccurrenceInformation
{
  public interface IOccurrenceInformationProvider
  {
    [CanBeNull] IDeclaredElementEnvoy GetTypeMember([NotNull] IOccurrence occurrence);
    [CanBeNull] IDeclaredElementEnvoy GetTypeElement([NotNull] IOccurrence occurrence);
    [CanBeNull] IDeclaredElementEnvoy GetNamespace([NotNull] IOccurrence occurrence);
    [NotNull] OccurrenceMergeContext GetMergeContext([NotNull] IOccurrence occurrence);
    TextRange GetTextRange([NotNull] IOccurrence occurrence);
    [CanBeNull] ProjectModelElementEnvoy GetProjectModelElementEnvoy([NotNull] IOccurrence occurrence);
    bool IsApplicable([NotNull] IOccurrence occurrence);
  }
}
