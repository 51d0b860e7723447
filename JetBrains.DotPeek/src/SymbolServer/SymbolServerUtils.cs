/*
 * Helpers for the symbol server's local HTTP address and for checking whether a TCP port already
 * has a listener.
 */
using System.Net.NetworkInformation;

namespace JetBrains.DotPeek.SymbolServer
{
	public static class SymbolServerUtils
	{
		public static string GetAddress(ushort port)
		{
			return $"http://localhost:{port}/";
		}

		public static bool IsPortAvailable(int port)
		{
			// Only active TCP listeners on this machine are checked; a port used only by an
			// outgoing connection counts as available.
			var ipGlobalProperties = IPGlobalProperties.GetIPGlobalProperties();
			var listeners = ipGlobalProperties.GetActiveTcpListeners();
			foreach (var endpoint in listeners)
			{
				if (endpoint.Port == port)
					return false;
			}
			return true;
		}
	}
}
