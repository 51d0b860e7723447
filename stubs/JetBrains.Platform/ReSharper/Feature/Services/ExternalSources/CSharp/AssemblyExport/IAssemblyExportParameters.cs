// Stand-in for the platform's parameters of an assembly export.
using JetBrains.Annotations;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;

namespace JetBrains.ReSharper.Feature.Services.ExternalSources.CSharp.AssemblyExport
{
  public interface IAssemblyExportParameters
  {
    [NotNull] IAssemblyFile AssemblyFile { get; }

    bool ShowCompilerGeneratedCode { get; }
  }
}
