// Stand-in for the platform's observable properties and signals: handlers run on every change while their lifetime lasts; a property's Change
// signal calls a new handler at once with the value that the property holds (not Advise_NoAcknowledgement).
using System;
using System.Collections.Generic;
using JetBrains.Annotations;

namespace JetBrains.DataFlow
{
  public interface ISignal<T>
  {
    void Fire(T value);
    void Advise([NotNull] Lifetime lifetime, [NotNull] Action<T> handler);
  }

  public interface ISimpleSignal
  {
    void Fire();
    void Advise([NotNull] Lifetime lifetime, [NotNull] Action handler);
  }

  public class Signal<T> : ISignal<T>
  {
    private readonly List<Action<T>> myHandlers = new List<Action<T>>();

    public Signal() { }
    public Signal(string id) { Id = id; }
    public Signal(Lifetime lifetime, string id) { Id = id; }

    public string Id { get; }

    /// <summary>What a new handler is called with at once (a property's current value); null while there is nothing to acknowledge.</summary>
    [CanBeNull] internal Func<T> Acknowledgement;

    public void Fire(T value)
    {
      Action<T>[] handlers;
      lock (myHandlers) handlers = myHandlers.ToArray();
      foreach (var handler in handlers) handler(value);
    }

    public void Advise(Lifetime lifetime, Action<T> handler)
    {
      AdviseNoAcknowledgement(lifetime, handler);
      if (Acknowledgement == null || lifetime.IsTerminated) return;
      var acknowledgement = Acknowledgement();
      if (acknowledgement != null) handler(acknowledgement);
    }

    internal void AdviseNoAcknowledgement(Lifetime lifetime, Action<T> handler)
    {
      if (lifetime.IsTerminated) return;
      lock (myHandlers) myHandlers.Add(handler);
      lifetime.AddAction(() => { lock (myHandlers) myHandlers.Remove(handler); });
    }
  }

  public class SimpleSignal : ISimpleSignal
  {
    private readonly Signal<object> mySignal;

    public SimpleSignal(string id = null) { mySignal = new Signal<object>(id); }
    public SimpleSignal(Lifetime lifetime, string id) : this(id) { }

    public void Fire() => mySignal.Fire(null);

    public void Advise(Lifetime lifetime, Action handler) => mySignal.Advise(lifetime, _ => handler());
  }

  public class PropertyChangedEventArgs<T>
  {
    public PropertyChangedEventArgs(bool hasOld, T old, bool hasNew, T @new)
    {
      HasOld = hasOld; Old = old; HasNew = hasNew; New = @new;
    }

    public bool HasOld { get; }
    public T Old { get; }
    public bool HasNew { get; }
    public T New { get; }
  }

  public interface IProperty<T>
  {
    T Value { get; set; }
    [NotNull] ISignal<PropertyChangedEventArgs<T>> Change { get; }
  }

  public class Property<T> : IProperty<T>, IDisposable
  {
    private T myValue;
    private bool myHasValue;

    public Property(string id)
    {
      Id = id;
      ((Signal<PropertyChangedEventArgs<T>>) Change).Acknowledgement = () => myHasValue ? new PropertyChangedEventArgs<T>(false, default(T), true, myValue) : null;
    }
    public Property(string id, T value) : this(id) { myValue = value; myHasValue = true; }
    public Property(Lifetime lifetime, string id) : this(id) { }
    public Property(Lifetime lifetime, string id, T value) : this(id, value) { }
    public Property(Lifetime lifetime, string id, T value, bool acknowledgeValue) : this(id, value) { }

    public string Id { get; }

    public bool HasValue => myHasValue;

    public ISignal<PropertyChangedEventArgs<T>> Change { get; } = new Signal<PropertyChangedEventArgs<T>>();

    /// <summary>Set by EnsureReadonly: only a SetValue with this token may change the value.</summary>
    [CanBeNull] internal StandardPreconditions.ReadonlyToken ReadonlyToken;

    /// <summary>Setting an equal value fires nothing.</summary>
    public T Value
    {
      get => myValue;
      set
      {
        if (ReadonlyToken != null) throw new InvalidOperationException(Id + " is read-only: " + ReadonlyToken.Reason);
        SetValueCore(value);
      }
    }

    /// <summary>The stand-in's property holds nothing that must be released; its handlers end with their own lifetimes.</summary>
    public void Dispose() { }

    internal void SetValueCore(T value)
    {
      if (myHasValue && EqualityComparer<T>.Default.Equals(myValue, value)) return;
      var args = new PropertyChangedEventArgs<T>(myHasValue, myValue, true, value);
      myValue = value;
      myHasValue = true;
      Change.Fire(args);
    }

    public override string ToString() => Id + ": " + myValue;
  }

  public static class PropertyEx
  {
    /// <summary>Calls the handler with the current value, then with each new one.</summary>
    public static void Advise<T>([NotNull] this IProperty<T> property, [NotNull] Lifetime lifetime, [NotNull] Action<T> handler)
    {
      property.Change.Advise_NoAcknowledgement(lifetime, args => { if (args.HasNew) handler(args.New); });
      handler(property.Value);
    }

    /// <summary>Each value gets a lifetime that ends when the next value comes.</summary>
    public static void ForEachValue<T>([NotNull] this IProperty<T> property, [NotNull] Lifetime lifetime, [NotNull] Action<Lifetime, T> handler)
    {
      var sequence = new SequentialLifetimes(lifetime);
      property.Advise(lifetime, value => handler(sequence.Next(), value));
    }

    public static void Advise<T>([NotNull] this ISignal<T> signal, [NotNull] Lifetime lifetime, [NotNull] Action handler)
      => signal.Advise(lifetime, _ => handler());

    /// <summary>Calls the handler on each change that brings a new value.</summary>
    public static void Advise_HasNew<T>([NotNull] this ISignal<PropertyChangedEventArgs<T>> signal, [NotNull] Lifetime lifetime, [NotNull] Action<PropertyChangedEventArgs<T>> handler)
      => signal.Advise(lifetime, args => { if (args.HasNew) handler(args); });

    public static void Advise_HasNew<T>([NotNull] this ISignal<PropertyChangedEventArgs<T>> signal, [NotNull] Lifetime lifetime, [NotNull] Action handler)
      => signal.Advise_HasNew(lifetime, (PropertyChangedEventArgs<T> _) => handler());

    /// <summary>Logs each new value, in the category of the owner.</summary>
    public static void LogChanges<T>([NotNull] this IProperty<T> property, [NotNull] Lifetime lifetime, [NotNull] object owner)
    {
      var logger = Util.Logging.Logger.GetLogger(owner.GetType());
      property.Change.Advise_HasNew(lifetime, args => Util.ILoggerEx.Verbose(logger, "{0} = {1}", (property as Property<T>)?.Id, args.New));
    }

    /// <summary>Changes of the property are meant to come on the thread that calls this; the stand-in does not check it.</summary>
    [NotNull]
    public static IProperty<T> EnsureThisThread<T>([NotNull] this IProperty<T> property, [NotNull] Lifetime lifetime) => property;

    /// <summary>Each new value of the source is set on the target later, on the dispatcher's thread.</summary>
    public static void FlowDeferredInto<T>([NotNull] this IProperty<T> source, [NotNull] Lifetime lifetime, [NotNull] Threading.JetDispatcher dispatcher, [NotNull] IProperty<T> target)
      => source.Change.Advise_HasNew(lifetime, args => dispatcher.BeginInvoke(lifetime, "FlowDeferredInto", () => target.Value = args.New));

    /// <summary>Each time the value turns true, the handler gets a lifetime that ends when it turns false.</summary>
    public static void WhenTrue([NotNull] this IProperty<bool> property, [NotNull] Lifetime lifetime, [NotNull] Action<Lifetime> handler)
    {
      var sequence = new SequentialLifetimes(lifetime);
      var last = false;
      property.Advise(lifetime, value =>
      {
        if (value == last) return;
        last = value;
        if (value) handler(sequence.Next());
        else sequence.TerminateCurrent();
      });
    }

    /// <summary>The target takes the source's value now and on each change, while the lifetime lasts.</summary>
    public static void FlowInto<T>([NotNull] this IProperty<T> source, [NotNull] Lifetime lifetime, [NotNull] IProperty<T> target)
      => source.Advise(lifetime, value => target.Value = value);

    public static void SetValue<T>([NotNull] this IProperty<T> property, T value) => property.Value = value;

    /// <summary>From now on the value changes only through SetValue with the token.</summary>
    [NotNull]
    public static IProperty<T> EnsureReadonly<T>([NotNull] this IProperty<T> property, [NotNull] StandardPreconditions.ReadonlyToken token)
    {
      ((Property<T>) property).ReadonlyToken = token;
      return property;
    }

    [NotNull]
    public static Property<T> EnsureReadonly<T>([NotNull] this Property<T> property, [NotNull] StandardPreconditions.ReadonlyToken token)
    {
      property.ReadonlyToken = token;
      return property;
    }

    /// <summary>Each non-null value gets a lifetime that ends when the value changes.</summary>
    public static void WhenNotNull<T>([NotNull] this IProperty<T> property, [NotNull] Lifetime lifetime, [NotNull] Action<Lifetime, T> handler) where T : class
      => property.ForEachValue(lifetime, (valueLifetime, value) => { if (value != null) handler(valueLifetime, value); });

    public static void SetValue<T>([NotNull] this IProperty<T> property, T value, [NotNull] StandardPreconditions.ReadonlyToken token)
    {
      var target = (Property<T>) property;
      if (target.ReadonlyToken != null && target.ReadonlyToken != token) throw new InvalidOperationException(target.Id + ": wrong read-only token");
      target.SetValueCore(value);
    }


    /// <summary>The value holds while the lifetime lasts, then goes back to the default.</summary>
    public static void SetValue<T>([NotNull] this IProperty<T> property, [NotNull] Lifetime lifetime, T value)
      => lifetime.AddBracket(() => property.Value = value, () => property.Value = default(T));
  }
}
