/*
 * Turns the test-server zone on only when the command line defines the IntegrationTestsServerMode
 * key.
 */
using System.Runtime.InteropServices;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.Environment;
using JetBrains.Application.Hosting;

namespace JetBrains.IntegrationTestsServer
{
  [ZoneActivator]
  public class InTestServerZoneActivator : IActivate<IInTestServerZone>
  {
    readonly bool myIsActive;
    public InTestServerZoneActivator([Optional] [CanBeNull] IProductCommandLine commandLine)
    {
      // With no command line supplied, the optional parameter is null and the zone stays inactive.
      myIsActive = commandLine != null && commandLine.IsKeyDefined("IntegrationTestsServerMode", false);
    }

    public bool ActivatorEnabled()
    {
      return myIsActive;
    }
  }
}
