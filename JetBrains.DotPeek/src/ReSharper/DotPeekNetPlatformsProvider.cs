/*
 * Platforms provider that limits .NET platform detection to runtime assemblies, so reference
 * assemblies are not loaded.
 */
using JetBrains.Application;
using JetBrains.ProjectModel.impl;

namespace JetBrains.DotPeek.ReSharper
{
  [PlatformsProvider]
  public class DotPeekNetPlatformsProvider : NetPlatformsProvider
  {
    public DotPeekNetPlatformsProvider(IFrameworkDetectionHelper frameworkDetectionHelper)
      : base(frameworkDetectionHelper)
    {
      // DotPeek: make sure reference assemblies are not loaded.
      myRuntimeAssembliesOnly = true;
    }
  }
}
