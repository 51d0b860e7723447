// Stand-in for the platform's data constant: the typed key of a value in a data context.
using JetBrains.Annotations;

namespace JetBrains.Application.DataContext
{
  public class DataConstant<T> : IDataConstant where T : class
  {
    public DataConstant([NotNull] string name) { Name = name; }

    [NotNull] public string Name { get; }

    public override string ToString() => Name;
  }
}
