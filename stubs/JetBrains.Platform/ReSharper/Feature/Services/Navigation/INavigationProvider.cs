// Stand-in for the platform's navigation provider: the places that some data leads to.
using System;
using System.Collections.Generic;
using JetBrains.Annotations;

namespace JetBrains.ReSharper.Feature.Services.Navigation
{
  public interface INavigationProvider<in TData>
  {
    bool IsApplicable([NotNull] TData data);

    [NotNull] IEnumerable<INavigationPoint> CreateNavigationPoints([NotNull] TData data);
  }

  /// <summary>The places that a target of the supported types leads to, in place of or beside those of other providers; the higher priority wins.</summary>
  public interface INavigationProvider
  {
    [NotNull] IEnumerable<Type> GetSupportedTargetTypes();

    [NotNull] IEnumerable<INavigationPoint> CreateNavigationPoints([NotNull] object target, [NotNull] IEnumerable<INavigationPoint> basePoints);

    double Priority { get; }
  }
}
