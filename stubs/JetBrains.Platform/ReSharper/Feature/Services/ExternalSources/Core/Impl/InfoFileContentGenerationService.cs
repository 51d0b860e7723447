// Stand-in for the platform's writer of the information files kept beside decompiled files (the stand-in writes none).
using JetBrains.Application;

namespace JetBrains.ReSharper.Feature.Services.ExternalSources.Core.Impl
{
  [ShellComponent]
  public class InfoFileContentGenerationService
  {
  }
}
