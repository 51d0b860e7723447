// Stand-in for the platform's services per project file type: a service of a type is made once for each file type.
// Its constructor gets the file type, the components of the shell, and of each collection of services only those
// whose [ProjectFileType] names that file type or one it derives from.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.Components;
using JetBrains.DataFlow;

namespace JetBrains.ProjectModel.FileTypes
{
  [ShellComponent]
  public class ProjectFileTypeServices
  {
    private readonly PartCatalog myCatalog;
    private readonly ComponentContainer myShell;
    private readonly Dictionary<Tuple<Type, Type>, object> myServices = new Dictionary<Tuple<Type, Type>, object>();

    public ProjectFileTypeServices([NotNull] PartCatalog catalog, [NotNull] ComponentContainer shell)
    {
      myCatalog = catalog;
      myShell = shell;
    }

    [NotNull]
    public T GetService<T>([NotNull] ProjectFileType fileType) where T : class => (T) GetService(typeof(T), fileType);

    private object GetService(Type type, ProjectFileType fileType)
    {
      var key = Tuple.Create(type, fileType.GetType());
      lock (myServices)
        if (myServices.TryGetValue(key, out var service)) return service;
      var constructor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
      var created = constructor.Invoke(constructor.GetParameters().Select(p => Argument(p.ParameterType, fileType)).ToArray());
      lock (myServices) myServices[key] = created;
      return created;
    }

    private object Argument(Type type, ProjectFileType fileType)
    {
      if (type.IsInstanceOfType(fileType)) return fileType;
      if (type == typeof(Lifetime)) return myShell.Lifetime;
      if (!type.IsGenericType || (type.GetGenericTypeDefinition() != typeof(IEnumerable<>) && type.GetGenericTypeDefinition() != typeof(IViewable<>)))
        return myShell.Resolve(type, "ProjectFileTypeServices");
      var itemType = type.GetGenericArguments()[0];
      var items = (System.Collections.IList) Activator.CreateInstance(typeof(List<>).MakeGenericType(itemType));
      foreach (var item in myShell.ResolveAll(itemType)) items.Add(item);
      foreach (var serviceType in myCatalog.GetClasses(itemType).Where(t => ServesFileType(t, fileType)))
        items.Add(GetService(serviceType, fileType));
      return type.GetGenericTypeDefinition() == typeof(IViewable<>)
        ? Activator.CreateInstance(typeof(ViewableCollection<>).MakeGenericType(itemType), items)
        : items;
    }

    private static bool ServesFileType(Type serviceType, ProjectFileType fileType)
    {
      var attribute = serviceType.GetCustomAttribute<ProjectFileTypeAttribute>(false);
      return attribute != null && attribute.ProjectFileType.IsInstanceOfType(fileType);
    }
  }
}
