// Stand-in for the platform's predefined types of a module (System.Object and its kin).
using JetBrains.Annotations;

namespace JetBrains.ReSharper.Psi
{
  public class PredefinedType
  {
    public PredefinedType([NotNull] IDeclaredType @object, [NotNull] IDeclaredType valueType, [NotNull] IDeclaredType @enum, [NotNull] IDeclaredType multicastDelegate)
    {
      Object = @object;
      ValueType = valueType;
      Enum = @enum;
      MulticastDelegate = multicastDelegate;
    }

    [NotNull] public IDeclaredType Object { get; }
    [NotNull] public IDeclaredType ValueType { get; }
    [NotNull] public IDeclaredType Enum { get; }
    [NotNull] public IDeclaredType MulticastDelegate { get; }
  }
}
