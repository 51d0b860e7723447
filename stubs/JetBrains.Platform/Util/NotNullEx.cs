// Stand-in for the platform's null check on a value that must be there.
using System;
using JetBrains.Annotations;

namespace JetBrains.Util
{
  public static class NotNullEx
  {
    /// <summary>The value; a null one throws.</summary>
    [NotNull]
    public static T NotNull<T>([CanBeNull] this T value) where T : class
      => value ?? throw new InvalidOperationException("A value of type " + typeof(T).Name + " must not be null.");
  }
}
