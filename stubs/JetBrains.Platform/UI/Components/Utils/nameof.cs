// Stand-in for the platform's member names taken from expressions.
using System;
using System.Linq.Expressions;
using JetBrains.Annotations;

namespace JetBrains.UI.Components.Utils
{
  // ReSharper disable once InconsistentNaming
  public static class @nameof
  {
    [NotNull]
    public static string Property<T>([NotNull] Expression<Func<T>> property) => ((MemberExpression) property.Body).Member.Name;
  }
}
