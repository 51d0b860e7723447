// Stand-in for the platform's provider of the .NET platforms that projects target: whether only runtime assemblies are read.
using JetBrains.Annotations;
using JetBrains.Application;

namespace JetBrains.ProjectModel.impl
{
  public class NetPlatformsProvider
  {
    protected bool myRuntimeAssembliesOnly;

    public NetPlatformsProvider([NotNull] IFrameworkDetectionHelper frameworkDetectionHelper) { }
  }
}
