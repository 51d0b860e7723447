// Stand-in for the platform's data constant of any type.
using JetBrains.Annotations;

namespace JetBrains.Application.DataContext
{
  public interface IDataConstant
  {
    [NotNull] string Name { get; }
  }
}
