using Xunit;

namespace JetBrains.DotPeek.Tests
{
  /// <summary>
  /// The integration-tests server as the program makes it. Its RunTest can't be reached here (README): under Mono the server's
  /// constructor stops at the parent-process watchdog, so it is followed through the code.
  /// </summary>
  public class IntegrationTestsServerTests
  {
    [Fact]
    public void SwitchActivatesTheServerZone()
    {
      using (var run = new ProgramRun(ProgramRun.NewHome(), "/IntegrationTestsServerMode"))
      {
        // Under Mono the program may end soon after the server's constructor: its watchdog timer, left behind, fails in
        // its finalizer for want of an X display. The constructor's first line comes before that.
        Assert.True(run.WaitFor("Integration tests server ctor."), run.Output);
        Assert.DoesNotContain("Zone IInTestServerZone is not active", run.Output);
      }
    }
  }
}
