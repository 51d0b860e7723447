/*
 * Helpers for a local symbol server: one formats its HTTP address on localhost from a port, the
 * other checks active TCP listeners.
 */
using System.Linq;
using System.Net.NetworkInformation;

namespace JetBrains.DotPeek.SymbolServer
{
  public static class SymbolServerUtils
  {
    public static string GetAddress(ushort port) => string.Format("http://localhost:{0}/", port);

    public static bool IsPortAvailable(int port)
    {
      var portNumbers = IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners()
        .Select(endpoint => endpoint.Port);
      // A port counts as available only when no active listener uses it; with no listeners, every
      // port is available.
      return portNumbers.All(portNumber => portNumber != port);
    }
  }
}
