// Stand-in for the platform's hold on an assembly of the solution: the assembly stays while a cookie for it is not disposed.
using System;
using JetBrains.Annotations;

namespace JetBrains.ProjectModel.Model2.Assemblies.Interfaces
{
  public interface IAssemblyCookie : IDisposable
  {
    [NotNull] IAssembly Assembly { get; }

    [NotNull] IAssemblyFile AssemblyFile { get; }
  }
}
