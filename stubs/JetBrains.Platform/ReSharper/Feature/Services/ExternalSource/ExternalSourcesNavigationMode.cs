// Stand-in for the platform's ways of navigating to code outside the solution.
namespace JetBrains.ReSharper.Feature.Services.ExternalSource
{
  public enum ExternalSourcesNavigationMode
  {
    /// <summary>Metadata view first, decompiled sources on request.</summary>
    MetadataThenDecompiler,

    /// <summary>Decompiled sources.</summary>
    DISASSEMBLER
  }
}
