// Stand-in for the platform's assembly factory: adds an assembly file to the solution's assemblies.
using JetBrains.Annotations;
using JetBrains.Metadata.Reader.API;
using JetBrains.Util;

namespace JetBrains.ProjectModel.Model2.Assemblies.Interfaces
{
  public interface IAssemblyFactory
  {
    /// <summary>Null when the file is no assembly.</summary>
    [CanBeNull] IAssemblyCookie AddRef([NotNull] FileSystemPath path, [NotNull] string reason);

    /// <summary>The references are resolved in the context given; the stand-in knows one, the solution's assemblies.</summary>
    [CanBeNull] IAssemblyCookie AddRef([NotNull] FileSystemPath path, [NotNull] string reason, [NotNull] UniversalModuleReferenceContext context);
  }
}
