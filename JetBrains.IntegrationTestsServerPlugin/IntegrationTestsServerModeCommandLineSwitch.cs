/*
 * Empty marker class registering the IntegrationTestsServerMode command-line switch, limited to
 * the interactive UI zone.
 */
using JetBrains.Application;
using JetBrains.Application.BuildScript.Application.Zones;

namespace JetBrains.IntegrationTestsServerPlugin
{
    [CommandLineSwitch("IntegrationTestsServerMode")]
    [ZoneMarker(typeof (IUIInteractiveZone))]
    public class IntegrationTestsServerModeCommandLineSwitch
    {
    }
}
