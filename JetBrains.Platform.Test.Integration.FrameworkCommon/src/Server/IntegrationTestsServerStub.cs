/*
 * Holds the shared WCF settings for the integration test service: bindings for named pipes and
 * TCP, the service address for each, and helpers that turn names and argument lists into text.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.ServiceModel;
using JetBrains.Util;
using JetBrains.Util.Logging;

namespace JetBrains.Platform.Test.Integration.FrameworkCommon.Server
{

  public static class IntegrationTestsServerStub
  {
    public const string IntegrationTestsServerModeCommandLineSwitchName = "IntegrationTestsServerMode";
    public static readonly string IntegrationTestsServerPluginAssemblyName = "JetBrains.IntegrationTestsServerPlugin";

    public static NetNamedPipeBinding CreateNamedPipeBinding()
    {
      // No transport security, streamed transfer, messages up to 1 GiB, 1 MiB reader quotas and
      // 30-minute send and receive timeouts; CreateServiceBinding uses the same values for TCP and
      // adds port sharing.
      return new NetNamedPipeBinding(NetNamedPipeSecurityMode.None)
      {
        ReaderQuotas = {MaxStringContentLength = 1048576, MaxBytesPerRead = 1048576, MaxArrayLength = 1048576},
        TransferMode = TransferMode.Streamed,
        MaxReceivedMessageSize = 1024 * 1024 * 1024,
        ReceiveTimeout = TimeSpan.FromMinutes (30),
        SendTimeout = TimeSpan.FromMinutes (30)
      };
    }

    public static Uri GetPipeWcfServiceAddress(string pathValue)
    {
      string baseAddress = "net.pipe://localhost/" + pathValue;
      return new UriBuilder(baseAddress).Uri;
    }

    public static NetTcpBinding CreateServiceBinding()
    {
      return new NetTcpBinding(SecurityMode.None)
      {
        ReaderQuotas = { MaxStringContentLength = 1048576, MaxBytesPerRead = 1048576, MaxArrayLength = 1048576 },
        TransferMode = TransferMode.Streamed,
        MaxReceivedMessageSize = 1024 * 1024 * 1024,
        ReceiveTimeout = TimeSpan.FromMinutes (30),
        SendTimeout = TimeSpan.FromMinutes (30),
        PortSharingEnabled = true
      };
    }

    public static Uri GetNetTcpWcfServiceAddress(string ip, string pathValue)
    {
      // Port 8330 is fixed; only the host and the path segment vary.
      string baseAddress = $"net.tcp://{ip}:8330/InTestService/{pathValue}";
      return new UriBuilder(baseAddress).Uri;
    }

    private static void Trace(string message)
    {
      Logger.LogMessage("[InTest.Server] " + message);
    }

    public static string ReplaceInvalidChars (string strIn)
    {
      // Order matters: dots become dashes before "::" becomes a dot, so only those new dots
      // survive. For example, A.B::C<T> becomes A-B.CT. because the closing angle bracket also
      // turns into a dot.
      return strIn
        .Replace('.', '-')
        .Replace ("::", ".")
        .Replace ("“", "")
        .Replace ("”", "")
        .Replace ("<", string.Empty)
        .Replace (">", ".")
        .Replace ("\\", "-")
        .Replace (":", "");
    }

    public static string FormatParameters(object[] methodParameters)
    {
      string str = "";
      if (methodParameters != null && methodParameters.Any())
      {
        // Joins the values with + inside parentheses, so [1, 2, 3] gives (1+2+3) and a single
        // value gives (1); a null or empty array gives an empty string.
        str =  "(" + methodParameters.Aggregate((a, b) => a.ToString() + "+" + b.ToString()) + ")";
      }

      return str;
    }
  }
}
