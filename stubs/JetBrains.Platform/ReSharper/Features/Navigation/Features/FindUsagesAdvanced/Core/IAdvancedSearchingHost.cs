// Stand-in for the platform's dialog of the advanced Find Usages: the elements, kinds and scope the user chose.
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.Application.DataContext;
using JetBrains.ReSharper.Psi;

namespace JetBrains.ReSharper.Features.Navigation.Features.FindUsagesAdvanced.Core
{
  public interface IAdvancedSearchingHost
  {
    /// <summary>Null when the dialog is cancelled.</summary>
    [CanBeNull] AdvancedSearchInfo ExecuteWithDialog([NotNull] IDataContext context, [NotNull] ICollection<DeclaredElementInstance> elements);
  }
}
