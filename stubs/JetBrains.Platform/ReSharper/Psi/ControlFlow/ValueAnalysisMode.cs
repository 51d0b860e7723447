// Stand-in for the platform's modes of value analysis.
namespace JetBrains.ReSharper.Psi.ControlFlow
{
  public enum ValueAnalysisMode
  {
    OPTIMISTIC,
    OFF
  }
}
