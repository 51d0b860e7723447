using System;
using System.IO;
using System.Threading;
using JetBrains.Application.Environment.Components;
using JetBrains.Application.Settings;
using JetBrains.Application.UI.Utils;
using JetBrains.DataFlow;
using JetBrains.DocumentManagers.impl;
using JetBrains.DotPeek.RecentFiles;
using JetBrains.DotPeek.Settings;
using JetBrains.DotPeek.Statistics;
using JetBrains.DotPeek.Utils;
using JetBrains.ReSharper.ExternalSources.MetadataViewer;
using JetBrains.ReSharper.Feature.Services.Daemon;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Impl;
using JetBrains.ReSharper.Feature.Services.ExternalSource;
using JetBrains.ReSharper.Features.Navigation.Core.RecentFiles;
using JetBrains.ReSharper.Psi.ControlFlow;
using JetBrains.Util;
using JetBrains.Util.Logging;
using JetBrains.Application.Components;
using Xunit;

namespace JetBrains.DotPeek.Tests
{
  public class RecentFilesUtilsTests
  {
    private class Tracker : DotPeekRecentFilesTracker
    {
      public Tracker(ISolution solution)
        : base(Lifetime.Eternal, solution, null, null, null, null, null, new ProjectModelElementPointerManager(), null, null, new DocumentManagerOperations(), new IRecentFilesIgnoreProvider[0]) { }

      public string Id(IProjectFile file) => GetId(new FileLocationInfo(file));

      public IProjectFile File(string id) => GetProjectFile(id);
    }

    [Fact]
    public void RecentFileIsNamedByItsPathAndFoundAgainByIt()
    {
      var path = Path.Combine(ProgramRun.NewHome(), "A.cs");
      System.IO.File.WriteAllText(path, "class A {}");
      var solution = new SolutionImpl(Lifetimes.Define(Lifetime.Eternal, "solution"), FileSystemPath.Parse(path + ".sln"), new ComponentContainer(Lifetime.Eternal, "Shell"), null);
      var tracker = new Tracker(solution);
      var file = tracker.File(path);
      Assert.Equal(path, file.Location.FullPath);
      Assert.Equal(path, tracker.Id(file));
      Assert.Null(tracker.File(path + ".gone"));
      // A location without a file has the placeholder id.
      Assert.Equal("<NULL>", tracker.Id(null));
    }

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

        bool laterIsFirst = true, passed = false;
        var second = new Thread(() =>
        {
          using (var later = new SingleInstanceController(name))
          {
            laterIsFirst = later.IsFirstInstance;
            for (var i = 0; i < 20 && !(passed = later.PassArgumentsToFirstInstance(new[] { "/tmp/a.dll", "/select=T:A" })); i++) Thread.Sleep(100);
          }
        });
        second.Start();
        Assert.True(second.Join(10000));
        Assert.False(laterIsFirst);
        Assert.True(passed);
        Assert.True(done.Wait(10000));
        Assert.Equal(new[] { "/tmp/a.dll", "/select=T:A" }, received.Args);
        Assert.Equal(Environment.CurrentDirectory, received.WorkingDirectory);
      }
    }
  
    [Fact]
    public void ProgramDefaultLayersAreTheStoresDefaults()
    {
      var schema = new SettingsSchema();
      var store = new SettingsStore(Lifetime.Eternal, new ProductSettingsLocation(), new IHaveDefaultSettingsStream[]
      {
        new DotPeekDefaultSettings.ExternalSources(schema, Logger.Interface), new DotPeekDefaultSettings.SpeedUpValueAnalysis(schema, Logger.Interface),
        new DotPeekDefaultSettings.VsIcons(schema, Logger.Interface)
      });
      Assert.True(store.GetValue((DecompilerSettings s) => s.DecompilerLegalNoticeAccepted));
      Assert.Equal(ExternalSourcesNavigationMode.MetadataThenDecompiler, store.GetValue((ExternalSourcesSettings s) => s.NavigationMode));
      Assert.Equal(ValueAnalysisMode.OFF, store.GetValue(HighlightingSettingsAccessor.ValueAnalysisMode));
      Assert.True(store.GetValue((UserInterfaceSettings s) => s.UseVsIcons));
    }

    [Fact]
    public void StatisticsMetadataGoesToTheFusRecorderOnly()
    {
      var activator = new DotPeekStatisticsActivator();
      var lifetime = Lifetimes.Define(Lifetime.Eternal, "statistics");
      var stream = activator.GetBuiltInMetadataStream(lifetime.Lifetime, "FUS");
      Assert.True(stream.CanRead);
      Assert.Null(activator.GetBuiltInMetadataStream(lifetime.Lifetime, "other"));
      Assert.Equal(120000, activator.GetOverridenSendFrequencyMs("FUS"));
      lifetime.Terminate();
      Assert.False(stream.CanRead);
    }
  }
}
