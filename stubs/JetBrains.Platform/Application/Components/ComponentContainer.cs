// Stand-in for the platform's component container: creates the registered components by constructor injection and ends them with its lifetime.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using JetBrains.Annotations;
using JetBrains.Application.Environment;
using JetBrains.Application.Parts;
using JetBrains.DataFlow;
using JetBrains.Util;
using JetBrains.Util.Logging;

namespace JetBrains.Application.Components
{
  public interface IComponentContainer
  {
    [NotNull] T GetComponent<T>() where T : class;

    [CanBeNull] T TryGetComponent<T>() where T : class;

    [NotNull] IEnumerable<T> GetComponents<T>() where T : class;
  }

  /// <summary>A component that could not be created, and why.</summary>
  public class ComponentFailure
  {
    public ComponentFailure(Type type, Exception exception)
    {
      Type = type;
      Exception = exception;
      ForWantOfWpf = NeedsWpf(exception, type)
                     || exception is ComponentResolutionException resolution
                     && (resolution.ForWantOfWpf || resolution.MissingType != null && MembersNeedWpf(resolution.MissingType));
    }

    public Type Type { get; }
    public Exception Exception { get; }

    /// <summary>True when the cause is a WPF assembly that this runtime does not have.</summary>
    public bool ForWantOfWpf { get; }

    private static readonly string[] ourWpfAssemblies = { "PresentationFramework", "PresentationCore", "UIAutomation", "ReachFramework", "System.Windows.Controls", "WindowsFormsIntegration", "System.Windows.Window", "System.Windows.Media" };

    internal static bool NeedsWpf(Exception exception)
    {
      for (var ex = exception; ex != null; ex = ex.InnerException)
      {
        var text = ex.Message + (ex as FileNotFoundException)?.FileName + (ex as TypeLoadException)?.TypeName;
        if (ourWpfAssemblies.Any(name => text.IndexOf(name, StringComparison.Ordinal) >= 0)) return true;
        if (ex is ReflectionTypeLoadException typeLoad && typeLoad.LoaderExceptions.Any(NeedsWpf)) return true;
      }
      return false;
    }

    /// <summary>Also true for a class that fails to load and whose assembly is built on WPF.</summary>
    internal static bool NeedsWpf(Exception exception, Type type)
      => NeedsWpf(exception) || exception is TypeLoadException && ReferencesMissingWpf(type.Assembly);

    /// <summary>True when the assembly is built on a WPF assembly that this runtime can't load: a class of it that fails to load is taken to fail for that.</summary>
    private static bool ReferencesMissingWpf([NotNull] Assembly assembly)
      => assembly.GetReferencedAssemblies().Any(name => ourWpfAssemblies.Contains(name.Name) && !Loads(name));

    private static bool Loads(AssemblyName name)
    {
      try { return Assembly.Load(name) != null; }
      catch (Exception) { return false; }
    }

    /// <summary>True when the type's members are typed on WPF, so that where WPF is missing the type can't load or be implemented.</summary>
    internal static bool MembersNeedWpf([NotNull] Type type)
    {
      try
      {
        const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
        foreach (var face in new[] { type }.Concat(type.GetInterfaces()))
        {
          foreach (var method in face.GetMethods(all))
            foreach (var used in method.GetParameters().Select(p => p.ParameterType).Concat(new[] { method.ReturnType }))
              Load(used);
          foreach (var field in face.GetFields(all))
            Load(field.FieldType);
        }
        return false;
      }
      catch (Exception ex)
      {
        return NeedsWpf(ex, type);
      }
    }

    /// <summary>Sets the type up, with its type arguments, so that one that can't load throws.</summary>
    private static void Load(Type type)
    {
      if (type.IsGenericParameter) return;
      type.IsAssignableFrom(typeof(object));
      if (type.HasElementType) Load(type.GetElementType());
      if (type.IsGenericType) foreach (var argument in type.GetGenericArguments()) Load(argument);
    }

    public override string ToString() => Type.FullName + (ForWantOfWpf ? " (needs WPF)" : "") + ": " + Root(Exception).Message;

    private static Exception Root(Exception ex)
    {
      while (ex.InnerException != null) ex = ex.InnerException;
      return ex;
    }
  }

  public class ComponentResolutionException : Exception
  {
    public ComponentResolutionException(string message, Exception inner = null) : base(message, inner) { }

    public ComponentResolutionException(string message, [CanBeNull] Type missingType) : base(message) { MissingType = missingType; }

    /// <summary>The type that no component is of.</summary>
    [CanBeNull] public Type MissingType { get; }

    /// <summary>Set when a component of the type was there but could not be created for want of WPF.</summary>
    public bool ForWantOfWpf { get; set; }
  }

  public class ComponentContainer : IComponentContainer
  {
    private class Entry
    {
      public Type Type;
      public bool OnDemand;
      public object Instance;
      public bool Creating;
      public Exception Failure;
      public bool FailedForWantOfWpf;
      /// <summary>The part that takes this part's place unless it fails for want of WPF.</summary>
      public Type StandsInFor;
    }

    private readonly object myLock = new object();
    private readonly List<Entry> myEntries = new List<Entry>();
    private readonly List<object> myCreated = new List<object>();
    private readonly List<ComponentFailure> myFailures = new List<ComponentFailure>();
    [CanBeNull] private ComponentContainer myParent;

    public ComponentContainer([NotNull] Lifetime lifetime, [NotNull] string id, [CanBeNull] ComponentContainer parent = null)
    {
      Lifetime = lifetime;
      Id = id;
      myParent = parent;
      RegisterInstance(this);
      // Components end in the reverse order of their creation.
      lifetime.AddAction(() =>
      {
        object[] created;
        lock (myLock) created = myCreated.ToArray();
        for (var i = created.Length - 1; i >= 0; i--)
          if (created[i] is IDisposable disposable && !ReferenceEquals(created[i], this))
            Logger.Catch(disposable.Dispose);
      });
    }

    [NotNull] public Lifetime Lifetime { get; }
    [NotNull] public string Id { get; }

    [NotNull] public IReadOnlyList<ComponentFailure> Failures { get { lock (myLock) return myFailures.ToArray(); } }

    public int CreatedCount { get { lock (myLock) return myCreated.Count; } }

    public void RegisterInstance([NotNull] object instance)
    {
      lock (myLock) myEntries.Add(new Entry { Type = instance.GetType(), Instance = instance });
    }

    /// <summary>Registers an object made elsewhere as a component.</summary>
    public void Register([NotNull] object instance) => RegisterInstance(instance);

    /// <summary>Components that this container lacks are then taken from the parent.</summary>
    internal void ChainTo([NotNull] ComponentContainer parent) => myParent = parent;

    public void Register([NotNull] Type type, bool onDemand = false)
    {
      lock (myLock)
        if (myEntries.All(e => e.Type != type))
          myEntries.Add(new Entry { Type = type, OnDemand = onDemand });
    }

    /// <summary>Registers a part that another replaces: a candidate only once that one failed for want of WPF.</summary>
    internal void RegisterStandIn([NotNull] Type type, [NotNull] Type subclass)
    {
      lock (myLock)
        if (myEntries.All(e => e.Type != type))
          myEntries.Add(new Entry { Type = type, OnDemand = true, StandsInFor = subclass });
    }

    /// <summary>Creates every component that is not on demand. One that fails is reported and the rest go on.</summary>
    [NotNull]
    public ComponentContainer Compose()
    {
      Entry[] entries;
      lock (myLock) entries = myEntries.Where(e => !e.OnDemand && e.Instance == null).ToArray();
      foreach (var entry in entries)
        TryCreate(entry);
      return this;
    }

    /// <summary>What this container lacks is taken from the given one.</summary>
    [NotNull]
    public ComponentContainer ChainTo([NotNull] IComponentContainer parent)
    {
      myParent = (ComponentContainer) parent;
      return this;
    }

    public T GetComponent<T>() where T : class => (T) Resolve(typeof(T), "GetComponent");

    public T TryGetComponent<T>() where T : class => (T) TryResolve(typeof(T));

    public IEnumerable<T> GetComponents<T>() where T : class => ResolveAll(typeof(T)).Cast<T>();

    [NotNull]
    public object Resolve([NotNull] Type type, string requester)
    {
      var result = TryResolve(type);
      if (result == null)
        throw new ComponentResolutionException(string.Format("{0}: no component of type {1} in container {2}", requester, type.FullName, Id));
      return result;
    }

    /// <summary>The first component assignable to the type, created when needed; then the parent's.</summary>
    [CanBeNull]
    public object TryResolve([NotNull] Type type)
    {
      var candidates = Candidates(type);
      foreach (var entry in candidates.OrderBy(e => e.Type == type ? 0 : 1))
      {
        var instance = TryCreate(entry);
        if (instance != null) return instance;
      }
      foreach (var entry in Candidates(type).Except(candidates))
      {
        var instance = TryCreate(entry);
        if (instance != null) return instance;
      }
      return myParent?.TryResolve(type);
    }

    [NotNull]
    public IList ResolveAll([NotNull] Type type)
    {
      var candidates = Candidates(type);
      var list = (IList) Activator.CreateInstance(typeof(List<>).MakeGenericType(type));
      if (myParent != null)
        foreach (var item in myParent.ResolveAll(type)) list.Add(item);
      foreach (var entry in candidates)
      {
        var instance = TryCreate(entry);
        if (instance != null) list.Add(instance);
      }
      return list;
    }

    /// <summary>The entries of the type. A class that does not load (where WPF is missing, one built on it) fails here, once.</summary>
    private Entry[] Candidates(Type type)
    {
      try { type.IsAssignableFrom(typeof(object)); }
      catch (Exception ex) { throw new ComponentResolutionException(type.FullName + " does not load", ex); }
      Entry[] entries;
      lock (myLock) entries = myEntries.Where(e => e.Failure == null && (e.StandsInFor == null || myEntries.Any(f => f.Type == e.StandsInFor && f.FailedForWantOfWpf))).ToArray();
      return entries.Where(e =>
      {
        try { return type.IsAssignableFrom(e.Type); }
        catch (Exception ex) { Fail(e, ex); return false; }
      }).ToArray();
    }

    /// <summary>True when a component of the type, here or in the parent, failed for want of WPF.</summary>
    private bool HasCandidateThatNeedsWpf(Type type)
    {
      Entry[] failed;
      lock (myLock) failed = myEntries.Where(e => e.FailedForWantOfWpf).ToArray();
      return failed.Any(e => PartCatalog.IsAssignableFrom(type, e.Type)) || myParent != null && myParent.HasCandidateThatNeedsWpf(type);
    }

    private void Fail(Entry entry, Exception ex)
    {
      var failure = new ComponentFailure(entry.Type, ex);
      lock (myLock)
      {
        if (entry.Failure != null) return;
        entry.Failure = ex;
        entry.FailedForWantOfWpf = failure.ForWantOfWpf;
        myFailures.Add(failure);
      }
      Logger.LogMessage(failure.ForWantOfWpf ? LoggingLevel.WARN : LoggingLevel.ERROR, "{0}: component not created: {1}", Id, failure);
      if (!failure.ForWantOfWpf) Logger.LogMessage(LoggingLevel.VERBOSE, ex.ToString());
    }

    [CanBeNull]
    private object TryCreate(Entry entry)
    {
      lock (myLock)
      {
        if (entry.Instance != null) return entry.Instance;
        if (entry.Failure != null) return null;
        if (entry.Creating) throw new ComponentResolutionException("Circular dependency on " + entry.Type.FullName);
        entry.Creating = true;
      }
      try
      {
        // One whose own members are typed on WPF that this runtime lacks would fail when they run (a message filter, a handler);
        // where WPF loads, there is no such member to look for.
        if (!WpfHost.Loads && ComponentFailure.MembersNeedWpf(entry.Type))
          throw new ComponentResolutionException(entry.Type.FullName + " has members typed on WPF") { ForWantOfWpf = true };
        var instance = CreateInstance(entry.Type);
        lock (myLock)
        {
          entry.Instance = instance;
          myCreated.Add(instance);
        }
        Logger.LogMessage(LoggingLevel.VERBOSE, "{0}: created {1}", Id, entry.Type.FullName);
        return instance;
      }
      catch (Exception ex)
      {
        if (ex is TargetInvocationException && ex.InnerException != null) ex = ex.InnerException;
        Fail(entry, ex);
        return null;
      }
      finally
      {
        lock (myLock) entry.Creating = false;
      }
    }

    /// <summary>
    /// Creates a class that is not registered, its constructor's arguments taken from this container; a parameter that one of the
    /// values given fits (such as a lifetime of the caller's) takes that value instead.
    /// </summary>
    [NotNull]
    public object CreateInstance([NotNull] Type type, [NotNull] params object[] values)
    {
      var constructor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).FirstOrDefault();
      if (constructor == null)
        throw new ComponentResolutionException(type.FullName + " has no public constructor");
      var arguments = constructor.GetParameters().Select(p => values.FirstOrDefault(p.ParameterType.IsInstanceOfType) ?? ResolveParameter(p, type)).ToArray();
      return constructor.Invoke(arguments);
    }

    [CanBeNull]
    internal object ResolveParameter([NotNull] ParameterInfo parameter, [NotNull] Type requester)
    {
      var type = parameter.ParameterType;
      var optional = parameter.IsOptional || parameter.IsDefined(typeof(OptionalAttribute), false) || parameter.HasDefaultValue;
      if (type == typeof(Lifetime)) return Lifetime;
      // A component's logger is named after the component.
      if (type == typeof(ILogger)) return Logger.GetLogger(requester);
      if (type.IsArray) return ToArray(ResolveAll(type.GetElementType()), type.GetElementType());
      if (type.IsGenericType)
      {
        var definition = type.GetGenericTypeDefinition();
        var argument = type.GetGenericArguments()[0];
        if (definition == typeof(IEnumerable<>) || definition == typeof(IReadOnlyCollection<>) || definition == typeof(IReadOnlyList<>)
            || definition == typeof(ICollection<>) || definition == typeof(IList<>))
          return ResolveAll(argument);
        if (definition == typeof(IImmutableEnumerable<>))
          return Activator.CreateInstance(typeof(ImmutableEnumerable<>).MakeGenericType(argument), ResolveAll(argument));
        if (definition == typeof(Lazy<>) || definition == typeof(ILazy<>))
          return Activator.CreateInstance(typeof(LazyComponent<>).MakeGenericType(argument), this, requester.FullName);
        if (definition == typeof(IViewable<>))
          return Activator.CreateInstance(typeof(ViewableCollection<>).MakeGenericType(argument), ResolveAll(argument));
        if (definition == typeof(Optional<>))
          return Activator.CreateInstance(type, TryResolve(argument));
      }
      var value = TryResolve(type);
      if (value != null) return value;
      if (optional) return parameter.HasDefaultValue ? parameter.DefaultValue : null;
      throw new ComponentResolutionException(string.Format("{0}: no component of type {1} for parameter {2}", requester.FullName, type.FullName, parameter.Name), type)
        { ForWantOfWpf = HasCandidateThatNeedsWpf(type) };
    }

    private static Array ToArray(IList list, Type elementType)
    {
      var array = Array.CreateInstance(elementType, list.Count);
      list.CopyTo(array, 0);
      return array;
    }

    private class ImmutableEnumerable<T> : List<T>, IImmutableEnumerable<T>
    {
      public ImmutableEnumerable(IList items) : base(items.Cast<T>()) { }
    }

    private class LazyComponent<T> : Lazy<T>, ILazy<T> where T : class
    {
      public LazyComponent(ComponentContainer container, string requester)
        : base(() => (T) container.Resolve(typeof(T), requester)) { }

      public T GetValueSync() => Value;
    }

    public override string ToString() => "Container " + Id;
  }

  /// <summary>A component that may be missing: HasValue tells.</summary>
  public struct Optional<T> where T : class
  {
    public Optional([CanBeNull] T value) { CanBeNull = value; }

    [CanBeNull] public T CanBeNull { get; }
    public bool HasValue => CanBeNull != null;
  }
}
