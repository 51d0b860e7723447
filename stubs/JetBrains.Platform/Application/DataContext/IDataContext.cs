// Stand-in for the platform's data context: what an action sees of the place it runs from.
using JetBrains.Annotations;

namespace JetBrains.Application.DataContext
{
  public interface IDataContext
  {
    [CanBeNull] T GetData<T>([NotNull] DataConstant<T> constant) where T : class;
  }
}
