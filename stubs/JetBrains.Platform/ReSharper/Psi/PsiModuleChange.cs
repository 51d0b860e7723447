// Stand-in for the platform's change of the modules of the solution.
namespace JetBrains.ReSharper.Psi
{
  public class PsiModuleChange
  {
  }
}
