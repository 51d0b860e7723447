using System.IO;
using JetBrains.Application.Hosting;
using JetBrains.DotPeek.CommandLine;
using JetBrains.Util;
using Xunit;

namespace JetBrains.DotPeek.Tests
{
  public class CommandLineTests
  {
    /// <summary>The solution component over the command line the host registers for the process.</summary>
    private static DotPeekCommandLine Create(string startupDirectory, params string[] arguments)
      => new DotPeekCommandLine(new ProductCommandLine(arguments, FileSystemPath.Parse(startupDirectory)));

    [Fact]
    public void FilesToOpenResolveAgainstTheStartupDirectoryLeavingOutKeysAndMissingFiles()
    {
      var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "cmdline-" + Path.GetRandomFileName())).FullName;
      try
      {
        File.WriteAllText(Path.Combine(folder, "a.dll"), "");
        var commandLine = Create(folder, "a.dll", "missing.dll", "/CLEAR", "/select=System.String");

        Assert.Equal(new[] { Path.Combine(folder, "a.dll") }, System.Array.ConvertAll(commandLine.FilesToOpen, p => p.FullPath));
      }
      finally { Directory.Delete(folder, true); }
    }
  }
}
