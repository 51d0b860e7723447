// Stand-in for the platform's data-context helpers: the shell's components as an action sees them (those it tries for, the context's solution's first).
using JetBrains.Annotations;
using JetBrains.ReSharper.Resources.Shell;

namespace JetBrains.Application.DataContext
{
  public static class DataContextEx
  {
    [NotNull]
    public static T GetComponent<T>([NotNull] this IDataContext context) where T : class => Shell.Instance.GetComponent<T>();

    /// <summary>True when the context has a value for the constant.</summary>
    public static bool CheckAllNotNull<T>([NotNull] this IDataContext context, [NotNull] DataConstant<T> constant) where T : class
      => context.GetData(constant) != null;

    /// <summary>The context's value for a constant of any type.</summary>
    [CanBeNull]
    public static object GetRawData([NotNull] this IDataContext context, [NotNull] IDataConstant constant)
    {
      var type = constant.GetType();
      while (!type.IsGenericType || type.GetGenericTypeDefinition() != typeof(DataConstant<>)) type = type.BaseType;
      return typeof(IDataContext).GetMethod(nameof(IDataContext.GetData)).MakeGenericMethod(type.GetGenericArguments()[0]).Invoke(context, new object[] { constant });
    }

    [CanBeNull]
    public static T TryGetComponent<T>([NotNull] this IDataContext context) where T : class
      => context.GetData(ProjectModel.DataContext.DataConstants.SOLUTION)?.TryGetComponent<T>() ?? Shell.Instance.Components.TryGetComponent<T>();
  }
}
