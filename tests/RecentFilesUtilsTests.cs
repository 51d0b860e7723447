using System;
using System.Threading;
using JetBrains.DotPeek.Utils;
using Xunit;

namespace JetBrains.DotPeek.Tests
{
  public class RecentFilesUtilsTests
  {
    [Fact]
    public void SecondInstanceHandsItsArgumentsToTheFirst()
    {
      var name = "dp-test-" + Guid.NewGuid().ToString("N");
      using (var first = new SingleInstanceController(name))
      {
        Assert.True(first.IsFirstInstance);
        ArgumentsReceivedEventArgs received = null;
        var done = new ManualResetEventSlim();
        first.ArgumentsReceived += (s, e) => { received = e; done.Set(); };
        first.ListenForArgumentsFromSuccessiveInstances();

        var second = new Thread(() =>
        {
          using (var later = new SingleInstanceController(name))
          {
            Assert.False(later.IsFirstInstance);
            for (var i = 0; i < 20 && !later.PassArgumentsToFirstInstance(new[] { "/tmp/a.dll", "/select=T:A" }); i++) Thread.Sleep(100);
          }
        });
        second.Start();
        second.Join();
        Assert.True(done.Wait(10000));
        Assert.Equal(new[] { "/tmp/a.dll", "/select=T:A" }, received.Args);
        Assert.Equal(Environment.CurrentDirectory, received.WorkingDirectory);
      }
    }
  }
}
