// Stand-in for the platform's lifetimes: a lifetime runs its termination actions once, in reverse order.
using System;
using System.Collections.Generic;
using JetBrains.Annotations;

namespace JetBrains.DataFlow
{
  public class Lifetime
  {
    private readonly List<Action> myActions = new List<Action>();
    private readonly object myLock = new object();
    private bool myIsTerminated;

    internal Lifetime(string id) { Id = id; }

    public string Id { get; }

    [NotNull] public static readonly Lifetime Eternal = new Lifetime("Eternal");

    public bool IsTerminated { get { lock (myLock) return myIsTerminated; } }

    public bool IsAlive => !IsTerminated;

    /// <summary>An action added to an ended lifetime runs at once.</summary>
    public void AddAction([NotNull] Action action)
    {
      lock (myLock)
      {
        if (!myIsTerminated)
        {
          myActions.Add(action);
          return;
        }
      }
      action();
    }

    public void OnTermination([NotNull] Action action) => AddAction(action);

    public void OnTermination([NotNull] IDisposable disposable) => AddAction(disposable.Dispose);

    public void AddDispose([CanBeNull] IDisposable disposable)
    {
      if (disposable != null) AddAction(disposable.Dispose);
    }

    public void AddBracket([NotNull] Action opening, [NotNull] Action closing)
    {
      opening();
      AddAction(closing);
    }

    public static LifetimeDefinition Define([NotNull] Lifetime parent, string id = null) => Lifetimes.Define(parent, id);

    [NotNull] public LifetimeDefinition Define(string id) => Lifetimes.Define(this, id);

    public static void Using([NotNull] Action<Lifetime> action) => Lifetimes.Using(action);

    public static T Using<T>([NotNull] Func<Lifetime, T> func) => Lifetimes.Using(func);

    internal void Terminate()
    {
      Action[] actions;
      lock (myLock)
      {
        if (myIsTerminated) return;
        myIsTerminated = true;
        actions = myActions.ToArray();
        myActions.Clear();
      }
      for (var i = actions.Length - 1; i >= 0; i--)
      {
        try { actions[i](); }
        catch (Exception ex) { Util.Logging.Logger.LogException(ex); }
      }
    }

    public override string ToString() => "Lifetime " + Id;
  }

  public class LifetimeDefinition : IDisposable
  {
    internal LifetimeDefinition(string id) { Lifetime = new Lifetime(id); }

    [NotNull] public Lifetime Lifetime { get; }

    public bool IsTerminated => Lifetime.IsTerminated;

    public void Terminate() => Lifetime.Terminate();

    /// <summary>The stand-in's definitions end with their parents, or when terminated; nothing more is needed.</summary>
    [NotNull] public LifetimeDefinition EnsureEverTerminated_FreeThreaded(string id) => this;

    public void Dispose() => Terminate();
  }

  public static class Lifetimes
  {
    /// <summary>A nested lifetime: it ends with its parent, or before it.</summary>
    public static LifetimeDefinition Define([NotNull] Lifetime parent, string id = null)
    {
      var definition = new LifetimeDefinition(id ?? "Nested");
      if (parent != Lifetime.Eternal)
        parent.AddAction(definition.Terminate);
      return definition;
    }

    /// <summary>A lifetime of its own, ended by its definition only.</summary>
    public static LifetimeDefinition Define() => Define(Lifetime.Eternal);

    /// <summary>A nested lifetime; the action, when given, runs on it at once.</summary>
    public static LifetimeDefinition Define([NotNull] Lifetime parent, string id, [CanBeNull] Action<LifetimeDefinition> atomicAction)
    {
      var definition = Define(parent, id);
      atomicAction?.Invoke(definition);
      return definition;
    }

    public static void Using([NotNull] Action<Lifetime> action)
    {
      using (var definition = Define(Lifetime.Eternal, "Using"))
        action(definition.Lifetime);
    }

    /// <summary>A lifetime nested in the parent for the time of the action.</summary>
    public static void Using([NotNull] Lifetime parent, [NotNull] Action<Lifetime> action)
    {
      using (var definition = Define(parent, "Using"))
        action(definition.Lifetime);
    }

    public static T Using<T>([NotNull] Func<Lifetime, T> func)
    {
      using (var definition = Define(Lifetime.Eternal, "Using"))
        return func(definition.Lifetime);
    }

    /// <summary>A definition whose lifetime ends when the first of the lifetimes ends.</summary>
    public static LifetimeDefinition CreateIntersection2([NotNull] Lifetime[] lifetimes)
    {
      var definition = Define(Lifetime.Eternal, "Intersection");
      foreach (var lifetime in lifetimes) lifetime.AddAction(definition.Terminate);
      return definition;
    }
  }

  public static class EternalLifetime
  {
    public static readonly Lifetime Instance = Lifetime.Eternal;
  }

  /// <summary>Each Next ends the lifetime that the previous Next gave.</summary>
  public class SequentialLifetimes
  {
    private readonly Lifetime myParent;
    private LifetimeDefinition myCurrent;

    public SequentialLifetimes([NotNull] Lifetime parent)
    {
      myParent = parent;
      parent.AddAction(TerminateCurrent);
    }

    public Lifetime Next()
    {
      TerminateCurrent();
      myCurrent = Lifetimes.Define(myParent, "Sequential");
      return myCurrent.Lifetime;
    }

    public void Next([NotNull] Action<Lifetime> action) => action(Next());

    public void TerminateCurrent()
    {
      var current = myCurrent;
      myCurrent = null;
      current?.Terminate();
    }
  }
}
