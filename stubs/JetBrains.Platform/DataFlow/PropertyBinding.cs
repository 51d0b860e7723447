// Stand-in for the platform's property bindings: a target property kept computed from source properties while the lifetime lasts.
using System;
using JetBrains.Annotations;

namespace JetBrains.DataFlow
{
  public static class PropertyBinding
  {
    /// <summary>Sets the target from the two sources now and on each change of either.</summary>
    public static void Create2<T1, T2, TResult>([NotNull] Lifetime lifetime, [NotNull] IProperty<T1> source1, [NotNull] IProperty<T2> source2,
      [NotNull] IProperty<TResult> target, [NotNull] Func<T1, T2, TResult> compute)
    {
      Action update = () => target.Value = compute(source1.Value, source2.Value);
      source1.Change.Advise(lifetime, update);
      source2.Change.Advise(lifetime, update);
      update();
    }

    /// <summary>Like Create2, for a read-only target written with its token.</summary>
    public static void Create2<T1, T2, TResult>([NotNull] Lifetime lifetime, [NotNull] IProperty<T1> source1, [NotNull] IProperty<T2> source2,
      [NotNull] IProperty<TResult> target, [NotNull] Func<T1, T2, TResult> compute, [NotNull] StandardPreconditions.ReadonlyToken token)
    {
      Action update = () => target.SetValue(compute(source1.Value, source2.Value), token);
      source1.Change.Advise(lifetime, update);
      source2.Change.Advise(lifetime, update);
      update();
    }

    /// <summary>Sets the target to whether both sources are true, now and on each change of either.</summary>
    public static void CreateAndMultibinding([NotNull] Lifetime lifetime, [NotNull] IProperty<bool> source1, [NotNull] IProperty<bool> source2, [NotNull] IProperty<bool> target)
      => Create2(lifetime, source1, source2, target, (a, b) => a && b);

    /// <summary>Each takes the other's value on change; the second takes the first's value now.</summary>
    public static void CreateBidirectional<T>([NotNull] Lifetime lifetime, [NotNull] IProperty<T> first, [NotNull] IProperty<T> second)
    {
      first.Change.Advise(lifetime, args => { if (args.HasNew) second.Value = args.New; });
      second.Change.Advise(lifetime, args => { if (args.HasNew) first.Value = args.New; });
      second.Value = first.Value;
    }
  }
}
