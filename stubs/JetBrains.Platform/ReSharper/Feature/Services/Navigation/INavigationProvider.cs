// Stand-in for the platform's navigation provider: the places that some data leads to.
using System.Collections.Generic;
using JetBrains.Annotations;

namespace JetBrains.ReSharper.Feature.Services.Navigation
{
  public interface INavigationProvider<in TData>
  {
    bool IsApplicable([NotNull] TData data);

    [NotNull] IEnumerable<INavigationPoint> CreateNavigationPoints([NotNull] TData data);
  }
}
