// Stand-in for the compiler's marker of init-only setters (records need it), which .NET Framework 4.8 lacks.
namespace System.Runtime.CompilerServices
{
  public static class IsExternalInit
  {
  }
}
