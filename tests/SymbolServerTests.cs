using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Reflection.PortableExecutable;
using System.Xml.Linq;
using JetBrains.Application.Settings;
using JetBrains.DotPeek.SymbolServer;
using Xunit;

namespace JetBrains.DotPeek.Tests
{
  [Collection("In-process host")]
  public class SymbolServerTests
  {
    private static ushort FreePort()
    {
      var listener = new TcpListener(IPAddress.Loopback, 0);
      listener.Start();
      var port = (ushort) ((IPEndPoint) listener.LocalEndpoint).Port;
      listener.Stop();
      return port;
    }

    /// <summary>The status of a GET on loopback (0 when nothing listens there), with its body.</summary>
    private static int Get(string url, out byte[] body)
    {
      body = null;
      try
      {
        using (var client = new WebClient()) body = client.DownloadData(url);
        return 200;
      }
      catch (WebException ex) when (ex.Response is HttpWebResponse response)
      {
        using (response) return (int) response.StatusCode;
      }
      catch (WebException) { return 0; }
    }

    private static bool Answers(ushort port, int status, out byte[] body, string path = "x")
    {
      var until = DateTime.UtcNow.AddSeconds(20);
      while (Get("http://localhost:" + port + "/" + path, out body) != status)
      {
        if (DateTime.UtcNow > until) return false;
        Thread.Sleep(100);
      }
      return true;
    }

    /// <summary>
    /// The program started with the server's running state on serves, on its port, a PDB that it has in its cache of generated
    /// PDBs (here the one built with this assembly, under the assembly's signature), and answers another path with 404.
    /// </summary>
    [Fact]
    public void ServerStartedWithTheProgramServesAPdbOfTheAssemblyAndA404Otherwise()
    {
      var assembly = typeof(SymbolServerTests).Assembly.Location;
      string signature;
      using (var reader = new PEReader(File.OpenRead(assembly)))
      {
        var codeView = reader.ReadCodeViewDebugDirectoryData(reader.ReadDebugDirectory().First(e => e.Type == DebugDirectoryEntryType.CodeView));
        signature = codeView.Guid.ToString("N").ToUpperInvariant() + codeView.Age.ToString("X");
      }
      // A port found free may be taken before the program binds it: then its server does not start, and another is tried.
      for (var attempt = 0;; attempt++)
      {
        var port = FreePort();
        var home = ProgramRun.NewHome();
        var settings = Directory.CreateDirectory(Path.Combine(home, ".config", "JetBrains", "JetBrains.DotPeek")).FullName;
        Func<string, object, XElement> entry = (name, value) => new XElement("Entry", new XAttribute("Key", typeof(SymbolServerSettings).FullName + "." + name), new XAttribute("Value", value));
        new XDocument(new XElement("Settings", entry("RunningState", true), entry("Port", port))).Save(Path.Combine(settings, "GlobalSettingsStorage.xml"));
        using (var run = new ProgramRun(home))
        {
          Assert.True(run.WaitFor("Solution opened: "), run.Output);
          if (!run.Output.Contains("Solution: created " + typeof(SymbolServerManager).FullName) || run.Output.Contains("Cannot start symbol server"))
          {
            Assert.True(attempt < 3, run.Output);
            continue;
          }
          var pdb = "JetBrains.DotPeek.Tests.pdb/" + signature + "/JetBrains.DotPeek.Tests.pdb";
          var cached = Path.Combine(run.SettingsFolder, "SymbolCache", pdb);
          Directory.CreateDirectory(Path.GetDirectoryName(cached));
          File.Copy(Path.ChangeExtension(assembly, ".pdb"), cached);
          Assert.True(Answers(port, 200, out var body, pdb), run.Output);
          Assert.Equal(File.ReadAllBytes(cached), body);
          Assert.True(Answers(port, 404, out body), run.Output);
          return;
        }
      }
    }

    [Fact]
    public void APortChangeMovesTheRunningServer()
    {
      AssemblyExplorerTests.InSolution(solution =>
      {
        var settings = solution.GetComponent<ISettingsStore>().BindToContextTransient(ContextRange.ApplicationWide);
        var manager = solution.GetComponent<SymbolServerManager>();
        // A port found free may be taken before the server binds it: then the server stops, and another is tried.
        ushort MoveTo(ushort from)
        {
          for (var attempt = 0; attempt < 3; attempt++)
          {
            var port = FreePort();
            if (port == from) continue;
            settings.SetValue((SymbolServerSettings s) => s.RunningState, true);
            try { settings.SetValue((SymbolServerSettings s) => s.Port, port); }
            catch (SocketException) { } // under Mono a taken port fails the start with this
            if (manager.IsServerRunning) return port;
          }
          throw new Exception("no port held");
        }

        var before = MoveTo(0);
        Assert.True(Answers(before, 404, out _));
        var after = MoveTo(before);
        Assert.True(Answers(after, 404, out _));
        Assert.Equal(0, Get("http://localhost:" + before + "/x", out _));
      });
    }
  }
}
