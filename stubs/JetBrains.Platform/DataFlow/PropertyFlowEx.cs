// Stand-in for the platform's property flows: one property's values carried into another, or into a WPF dependency property, while a lifetime lasts.
using System;
using System.Windows;
using JetBrains.Annotations;
using JetBrains.Threading;
using JetBrains.Util;

namespace JetBrains.DataFlow
{
  public static class PropertyFlowEx
  {
    /// <summary>Like ForEachValue, for the values that are not null.</summary>
    public static void ForEachValue_NotNull<T>([NotNull] this IProperty<T> property, [NotNull] Lifetime lifetime, [NotNull] Action<Lifetime, T> handler) where T : class
      => property.ForEachValue(lifetime, (lt, value) => { if (value != null) handler(lt, value); });

    public static void FlowInto<T, TTarget>([NotNull] this IProperty<T> source, [NotNull] Lifetime lifetime, [NotNull] IProperty<TTarget> target, [NotNull] Func<T, TTarget> convert)
      => source.Advise(lifetime, value => target.Value = convert(value));

    public static void FlowInto<T>([NotNull] this IProperty<T> source, [NotNull] Lifetime lifetime, [NotNull] DependencyObject target, [NotNull] DependencyProperty property)
      => source.Advise(lifetime, value => target.SetValue(property, value));

    /// <summary>Carries the later values, not the current one, each under the reentrancy guard.</summary>
    public static void FlowIntoGuarded_NoReplay<T>([NotNull] this IProperty<T> source, [NotNull] Lifetime lifetime, [NotNull] IProperty<T> target, [NotNull] ReentrancyGuard guard)
      => source.Change.Advise_NoAcknowledgement(lifetime, args => { if (args.HasNew) guard.ExecuteOrQueue("FlowInto " + target, () => target.Value = args.New); });

    /// <summary>Like FlowIntoGuarded_NoReplay, for a read-only target written with its token.</summary>
    public static void FlowIntoGuarded_NoReplay<T>([NotNull] this IProperty<T> source, [NotNull] Lifetime lifetime, [NotNull] IProperty<T> target, [NotNull] ReentrancyGuard guard,
      [NotNull] StandardPreconditions.ReadonlyToken token, bool acknowledge)
      => source.Change.Advise_NoAcknowledgement(lifetime, args => { if (args.HasNew) guard.ExecuteOrQueue("FlowInto " + target, () => target.SetValue(args.New, token)); });

    /// <summary>Carries the current value and each later one into a read-only target written with its token.</summary>
    public static void FlowIntoReadonly<T>([NotNull] this IProperty<T> source, [NotNull] Lifetime lifetime, [NotNull] IProperty<T> target, [NotNull] StandardPreconditions.ReadonlyToken token)
      => source.Advise(lifetime, value => target.SetValue(value, token));

    /// <summary>The stand-in's properties are used on the main thread only; a guarded one is the same property.</summary>
    [NotNull]
    public static IProperty<T> EnsureGuarded<T>([NotNull] this IProperty<T> property, [NotNull] JetBrains.Application.Threading.IShellLocks locks) => property;

    /// <summary>A property of the pair of both values, kept up to date.</summary>
    [NotNull]
    public static IProperty<Pair<T1, T2>> Compose<T1, T2>([NotNull] this IProperty<T1> first, [NotNull] Lifetime lifetime, [NotNull] IProperty<T2> second)
    {
      var result = new Property<Pair<T1, T2>>("Compose", new Pair<T1, T2>(first.Value, second.Value));
      first.Change.Advise(lifetime, () => result.Value = new Pair<T1, T2>(first.Value, second.Value));
      second.Change.Advise(lifetime, () => result.Value = new Pair<T1, T2>(first.Value, second.Value));
      return result;
    }

    [NotNull]
    public static IProperty<TResult> Select<T, TResult>([NotNull] this IProperty<T> source, [NotNull] Lifetime lifetime, [NotNull] string id, [NotNull] Func<T, TResult> select)
    {
      var result = new Property<TResult>(id, select(source.Value));
      source.Change.Advise_NoAcknowledgement(lifetime, args => { if (args.HasNew) result.Value = select(args.New); });
      return result;
    }

    /// <summary>True while the value is not null.</summary>
    [NotNull]
    public static IProperty<bool> CreateIsNotNull<T>([NotNull] this IProperty<T> source, [NotNull] Lifetime lifetime) where T : class
      => source.Select(lifetime, "IsNotNull", value => value != null);

    [CanBeNull]
    public static T GetNewOrNull<T>([NotNull] this PropertyChangedEventArgs<T> args) where T : class => args.HasNew ? args.New : null;
  }
}
