// Stand-in for the platform's map from the types of an exported assembly to their source files.
namespace JetBrains.ReSharper.Feature.Services.ExternalSources.CSharp.AssemblyExport.Mappings
{
  public interface ITypeFileMappings
  {
  }
}
