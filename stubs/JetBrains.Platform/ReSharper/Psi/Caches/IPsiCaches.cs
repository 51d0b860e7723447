// Stand-in for the platform's caches of the code model; the stand-in model is read when asked, so they are always up to date.
using JetBrains.Annotations;

namespace JetBrains.ReSharper.Psi.Caches
{
  public interface IPsiCaches
  {
    void WaitForCaches([NotNull] string reason, [NotNull] string cancelText);
  }
}
