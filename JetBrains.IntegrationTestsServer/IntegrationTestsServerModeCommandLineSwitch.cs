/*
 * Declares an empty marker class whose attribute registers the IntegrationTestsServerMode
 * command-line switch.
 */
using JetBrains.Application;

namespace JetBrains.IntegrationTestsServer
{
  [CommandLineSwitch("IntegrationTestsServerMode")]
  public class IntegrationTestsServerModeCommandLineSwitch
  {
  }
}
