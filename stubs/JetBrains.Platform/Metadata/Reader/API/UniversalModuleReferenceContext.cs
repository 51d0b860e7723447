// Stand-in for the platform's context in which an assembly's references are resolved: any assembly of the solution.
namespace JetBrains.Metadata.Reader.API
{
  public sealed class UniversalModuleReferenceContext
  {
    private UniversalModuleReferenceContext() { }

    public static readonly UniversalModuleReferenceContext Instance = new UniversalModuleReferenceContext();
  }
}
