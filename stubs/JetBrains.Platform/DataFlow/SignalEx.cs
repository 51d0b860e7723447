// Stand-in for the platform's signal extensions.
using System;
using JetBrains.Annotations;

namespace JetBrains.DataFlow
{
  public static class SignalEx
  {
    /// <summary>The handler gets each new value that is not null.</summary>
    public static void Advise_NewNotNull<T>([NotNull] this ISignal<PropertyChangedEventArgs<T>> signal, [NotNull] Lifetime lifetime, [NotNull] Action<PropertyChangedEventArgs<T>> handler) where T : class
      => signal.Advise(lifetime, args => { if (args.HasNew && args.New != null) handler(args); });

    /// <summary>Runs the handler on each change of the property while the lifetime lasts.</summary>
    public static void Advise_NoAcknowledgement<T>([NotNull] this ISignal<PropertyChangedEventArgs<T>> signal, [NotNull] Lifetime lifetime, [NotNull] Action handler)
      => signal.Advise_NoAcknowledgement(lifetime, (PropertyChangedEventArgs<T> _) => handler());

    /// <summary>Runs the handler with each change of the property while the lifetime lasts, not with its current value.</summary>
    public static void Advise_NoAcknowledgement<T>([NotNull] this ISignal<PropertyChangedEventArgs<T>> signal, [NotNull] Lifetime lifetime, [NotNull] Action<PropertyChangedEventArgs<T>> handler)
      => ((Signal<PropertyChangedEventArgs<T>>) signal).AdviseNoAcknowledgement(lifetime, handler);
  }
}
