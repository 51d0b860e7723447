// Stand-in for the platform's choice of how grouped work runs: guarded runs it under the reentrancy guard.
namespace JetBrains.Threading
{
  public enum Rgc { Invariant, Guarded }
}
