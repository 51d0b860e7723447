// Stand-in for the platform's lazy value that is made from a parameter when first asked for, and then kept.
using System;
using JetBrains.Annotations;

namespace JetBrains.Util.Concurrency
{
  public class LocalLazy<T, TParam>
  {
    private readonly Lazy<T> myValue;

    public LocalLazy([NotNull] Func<TParam, T> factory, TParam param)
    {
      myValue = new Lazy<T>(() => factory(param));
    }

    public T GetValue() => myValue.Value;
  }
}
