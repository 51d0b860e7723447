// Stand-in for the platform's part catalogue: the part classes of the program's assemblies, filtered by the active zones.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using JetBrains.Annotations;
using JetBrains.Application.BuildScript.Application.Zones;
using JetBrains.Application.Environment;
using JetBrains.Application.Parts;
using JetBrains.Util;
using JetBrains.Util.Logging;

namespace JetBrains.Application.Components
{
  public class PartCatalog : IPartsCatalogueSet
  {
    private readonly List<Type> myTypes = new List<Type>();
    private readonly List<Type> myClasses = new List<Type>();
    private readonly Dictionary<string, List<Type>> myZoneRequirements = new Dictionary<string, List<Type>>();
    private readonly HashSet<Type> myInactiveZones = new HashSet<Type>();

    public PartCatalog([NotNull] IEnumerable<Assembly> assemblies)
    {
      foreach (var assembly in assemblies.Distinct())
      {
        Assemblies.Add(assembly);
        Type[] types;
        try
        {
          types = assembly.GetTypes();
        }
        catch (ReflectionTypeLoadException ex)
        {
          // Classes built on WPF don't load where WPF is missing; the rest of the assembly goes on.
          types = ex.Types.Where(t => t != null).ToArray();
          var lost = ex.LoaderExceptions.Length;
          Logger.LogMessage(ComponentFailure.NeedsWpf(ex) ? LoggingLevel.WARN : LoggingLevel.ERROR,
            "Catalog: {0} types of {1} could not be loaded: {2}", lost, assembly.GetName().Name,
            ex.LoaderExceptions.Select(e => e.Message).FirstOrDefault());
        }
        foreach (var type in types)
        {
          if (!type.IsClass && !type.IsInterface) continue;
          if (HasAttribute(type, typeof(ZoneMarkerAttribute)))
          {
            if (!myZoneRequirements.TryGetValue(type.Namespace ?? "", out var zones))
              myZoneRequirements[type.Namespace ?? ""] = zones = new List<Type>();
            zones.AddRange(RequiredZones(type));
          }
          if (!type.IsAbstract && type.IsClass && GetPartAttribute(type) != null)
            myTypes.Add(type);
          if (!type.IsAbstract && type.IsClass && !type.ContainsGenericParameters)
            myClasses.Add(type);
        }
      }
    }

    [NotNull] public List<Assembly> Assemblies { get; } = new List<Assembly>();

    private static bool HasAttribute(Type type, Type attributeType)
    {
      try { return type.GetCustomAttributes(attributeType, false).Length > 0; }
      catch (Exception) { return false; }
    }

    [CanBeNull]
    public static PartAttribute GetPartAttribute([NotNull] Type type)
    {
      // A class of the program that derives from a platform part without a part attribute of its own takes the part's.
      try { return type.GetCustomAttributes(typeof(PartAttribute), false).OfType<PartAttribute>().FirstOrDefault()
                   ?? (!type.IsAbstract && type.BaseType != null && type.BaseType.Assembly != type.Assembly ? GetPartAttribute(type.BaseType) : null); }
      catch (Exception) { return null; }
    }

    private static IEnumerable<Type> RequiredZones(Type type)
      => type.GetInterfaces().Where(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IRequire<>)).Select(i => i.GetGenericArguments()[0]);

    /// <summary>
    /// The program's assemblies: those in the folder of the running program that are built on this platform, each after
    /// those it builds on, so that their parts are made first (the tab well's layout manager before the program's tool windows).
    /// </summary>
    [NotNull]
    public static IEnumerable<Assembly> LoadProgramAssemblies()
    {
      var program = FindProgramAssemblies().ToList();
      while (program.Count > 0)
      {
        var next = program.FirstOrDefault(a => !a.GetReferencedAssemblies().Any(r => program.Any(p => p != a && p.GetName().Name == r.Name))) ?? program[0];
        program.Remove(next);
        yield return next;
      }
    }

    [NotNull]
    private static IEnumerable<Assembly> FindProgramAssemblies()
    {
      var platform = typeof(PartCatalog).Assembly;
      yield return platform;
      var folder = AppDomain.CurrentDomain.BaseDirectory;
      foreach (var file in Directory.GetFiles(folder, "*.dll").Concat(Directory.GetFiles(folder, "*.exe")).OrderBy(f => f, StringComparer.Ordinal))
      {
        Assembly assembly;
        try
        {
          assembly = Assembly.Load(AssemblyName.GetAssemblyName(file));
        }
        catch (Exception)
        {
          continue;
        }
        if (assembly != platform && assembly.GetReferencedAssemblies().Any(r => r.Name == platform.GetName().Name))
          yield return assembly;
      }
    }

    /// <summary>
    /// A zone is active unless a zone activator of the program stands for it and none of its activators is enabled;
    /// a zone that requires another is active only while that one is.
    /// </summary>
    public void ActivateZones([NotNull] ComponentContainer container)
    {
      var verdicts = new Dictionary<Type, bool>();
      foreach (var activatorType in myTypes.Where(t => HasAttribute(t, typeof(ZoneActivatorAttribute))).ToArray())
      {
        myTypes.Remove(activatorType);
        if (!IsInActiveZones(activatorType)) continue;
        object activator;
        try
        {
          activator = container.CreateInstance(activatorType);
        }
        catch (Exception ex)
        {
          Logger.LogMessage(LoggingLevel.ERROR, "Zone activator {0} not created: {1}", activatorType.FullName, ex.Message);
          continue;
        }
        foreach (var face in activatorType.GetInterfaces().Where(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IActivate<>)))
        {
          var zone = face.GetGenericArguments()[0];
          var enabled = (bool) face.GetMethod("ActivatorEnabled").Invoke(activator, null);
          verdicts[zone] = (verdicts.TryGetValue(zone, out var before) && before) || enabled;
        }
      }
      foreach (var verdict in verdicts.Where(v => !v.Value))
      {
        myInactiveZones.Add(verdict.Key);
        Logger.LogMessage(LoggingLevel.INFO, "Zone {0} is not active", verdict.Key.Name);
      }
    }

    public bool IsZoneActive([NotNull] Type zone) => IsZoneActive(zone, 0);

    private bool IsZoneActive(Type zone, int depth)
      => depth < 16 && !myInactiveZones.Contains(zone) && RequiredZones(zone).All(z => IsZoneActive(z, depth + 1));

    /// <summary>True when every zone required by the zone markers of the type's namespace and of the namespaces above it is active.</summary>
    public bool IsInActiveZones([NotNull] Type type)
    {
      var ns = type.Namespace ?? "";
      while (true)
      {
        if (myZoneRequirements.TryGetValue(ns, out var zones) && !zones.All(IsZoneActive))
          return false;
        if (ns.Length == 0) return true;
        var dot = ns.LastIndexOf('.');
        ns = dot < 0 ? "" : ns.Substring(0, dot);
      }
    }

    private List<Type> AllParts(PartScope scope) => myTypes.Where(t => GetPartAttribute(t)?.Scope == scope && IsInActiveZones(t)).ToList();

    /// <summary>The part's subclass in another assembly, or a part that hides it (IHideImplementation), that takes its place; null when there is none.</summary>
    [CanBeNull]
    private static Type ReplacingSubclass([NotNull] Type part, [NotNull] List<Type> parts)
    {
      var hiding = typeof(IHideImplementation<>).MakeGenericType(part);
      return parts.FirstOrDefault(other => IsSubclass(other, part) && other.Assembly != part.Assembly || IsAssignableFrom(hiding, other));
    }

    private static bool IsSubclass(Type type, Type baseType)
    {
      try { return type.IsSubclassOf(baseType); }
      catch (Exception) { return false; }
    }

    /// <summary>The classes of the program's assemblies that derive from the type, in the active zones: for the registries that find their items by type.</summary>
    [NotNull]
    public IEnumerable<Type> GetClasses([NotNull] Type baseType)
      => myClasses.Where(t => IsAssignableFrom(baseType, t) && IsInActiveZones(t));

    private static readonly System.Collections.Concurrent.ConcurrentDictionary<Type, bool> ourNotLoading = new System.Collections.Concurrent.ConcurrentDictionary<Type, bool>();

    /// <summary>False also for a class that does not load, as one built on WPF where WPF is missing.</summary>
    public static bool IsAssignableFrom([NotNull] Type baseType, [NotNull] Type type)
    {
      if (ourNotLoading.ContainsKey(type)) return false;
      try { return baseType.IsAssignableFrom(type); }
      catch (Exception ex)
      {
        // A class that does not load fails each time it is asked; it is asked once.
        ourNotLoading[type] = true;
        Logger.LogMessage(ComponentFailure.NeedsWpf(ex, type) ? LoggingLevel.VERBOSE : LoggingLevel.WARN, "Catalog: {0} does not load: {1}", type.FullName, ex.Message);
        return false;
      }
    }

    /// <summary>The classes that carry the attribute, in the active zones, whether or not they load.</summary>
    [NotNull]
    public IEnumerable<Type> GetClassesWith([NotNull] Type attributeType)
      => myClasses.Where(t => HasAttribute(t, attributeType) && IsInActiveZones(t));

    public IEnumerable<Type> GetPartsWith(Type attributeType)
      => myTypes.Where(t => attributeType.IsInstanceOfType(GetPartAttribute(t)) && IsInActiveZones(t));

    /// <summary>
    /// Registers the parts of the scope, in the active zones, with the container; demand ones are created when first asked for.
    /// A part whose subclass in another assembly is a part too, or that another part hides, is left to that one (it takes the
    /// part's place), while a subclass in the same assembly is a part of its own.
    /// </summary>
    public void RegisterParts([NotNull] ComponentContainer container, PartScope scope)
    {
      var parts = AllParts(scope);
      var replacing = parts.ToDictionary(type => type, type => ReplacingSubclass(type, parts));
      // Instant parts come first, so they are made before the rest (the main window's dock site before the tool windows' frames).
      foreach (var type in parts.Where(type => replacing[type] == null).OrderBy(type => GetPartAttribute(type).Requirement != InstantiationRequirement.Instant))
        container.Register(type, GetPartAttribute(type).Instantiation.IsOnDemand());
      // A part left to another stands in for it where that one can't be made for want of WPF (so under Mono).
      foreach (var type in parts.Where(type => replacing[type] != null))
        container.RegisterStandIn(type, replacing[type]);
    }
  }
}
