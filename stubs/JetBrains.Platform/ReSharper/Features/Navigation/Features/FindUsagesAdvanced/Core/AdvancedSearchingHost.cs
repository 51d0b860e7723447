// Stand-in for the platform's dialog of the advanced Find Usages: a WPF dialog, which is not shown here.
using JetBrains.Application;
using JetBrains.Application.DataContext;
using System.Collections.Generic;
using JetBrains.ReSharper.Psi;

namespace JetBrains.ReSharper.Features.Navigation.Features.FindUsagesAdvanced.Core
{
  [ShellComponent]
  public class AdvancedSearchingHost : IAdvancedSearchingHost
  {
    /// <summary>No dialog can be shown, so none is confirmed.</summary>
    public AdvancedSearchInfo ExecuteWithDialog(IDataContext context, ICollection<DeclaredElementInstance> elements) => null;
  }
}
