/*
 * Hosts a WCF service inside the running shell so that an outside runner can ask this process to
 * run integration tests one at a time and get back a TaskResult. The constructor turns on file
 * logging, sets up the main-window decal and an exception trap, and opens the service on its own
 * dispatcher thread. RunTest resolves the test class and method, reuses or creates the class
 * instance, and binds parameters through a child container. It invokes the body on a scheduled
 * thread and waits for it, then returns the result together with any performance reports and
 * trapped exceptions. The running-test properties are set under a per-call lifetime, which is
 * terminated before the exceptions are collected.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.BuildScript.Application;
using JetBrains.Application.Components;
using JetBrains.Application.ExceptionReport;
using JetBrains.Application.Interop.NativeHook;
using JetBrains.Application.PerformanceTracking;
using JetBrains.Application.Settings;
using JetBrains.Application.Threading;
using JetBrains.Application.Threading.Tasks;
using JetBrains.DataFlow;
using JetBrains.UI.Avalon.Controls.Automation;
using JetBrains.Reflection;
using JetBrains.Threading;
using JetBrains.UI.Application;
using JetBrains.UI.ExceptionReport;
using JetBrains.Util;
using JetBrains.Util.Logging;
using JetBrains.Util.Threading.Tasks;
using JetBrains.Util.Tests;
using JetBrains.Platform.Test.Integration.FrameworkCommon.Server.Components;
using JetBrains.Platform.Test.Integration.FrameworkCommon.Server;
using JetBrains.UI.Feedback.AttachmentProviders;
using DispatcherSynchronizationContext = System.Windows.Threading.DispatcherSynchronizationContext;

namespace JetBrains.IntegrationTestsServer.Server
{
  [ShellComponent]
  public class IntegrationTestsServer : IIntegrationTestsServer
  {
    [NotNull] private static readonly ILogger Logger = JetBrains.Util.Logging.Logger.GetLogger<IntegrationTestsServer>();
    /// <summary>
    /// True only when the machine-level IsRemoteRun variable equals "True", ignoring case. It
    /// selects the TCP endpoint over the named pipe and turns on the screenshot taken at the first
    /// logged exception.
    /// </summary>
    private readonly bool myIsRunningInVm = String.Equals(Environment.GetEnvironmentVariable("IsRemoteRun",
        EnvironmentVariableTarget.Machine), "True", StringComparison.OrdinalIgnoreCase);

    private readonly IComponentContainer myComponentContainer;
    /// <summary>
    /// Assigned in Init_Exceptions. After each test, RunTest merges the shell report component's
    /// exceptions into it and recycles its contents into the TaskResult.
    /// </summary>
    private ThrowsAccumulatedLoggerExceptions myExceptionTrap;

    /// <summary>
    /// This and the other running-test properties are set with RunTest's per-call lifetime. They
    /// are read through the service getters and by the screenshot handler.
    /// </summary>
    private readonly Property<MethodBase> myRunningTestMethod = new Property<MethodBase>("MyTest", null);
    private readonly Property<TimeSpan> myRunningTestTimeout = new Property<TimeSpan>("MyTestTimeout", TimeSpan.MaxValue);
    private readonly IThreading myInvocator;
    private readonly MainWindowDecalInTest myMainWindowDecal;
    private readonly Property<TestMethodInfo> myRunningTestMethodInfo = new Property<TestMethodInfo>("RunningTestMethodInfo", null);

    [NotNull] private readonly Property<string> myRunningTestName = new Property<string>("RunningTest", null);
    [NotNull] private readonly ISettingsStore mySettingsStore;

    /// <summary>
    /// Although mainWindow has a null default, the decal setup passes it through NotNull(), so a
    /// main window must be supplied.
    /// </summary>
    public IntegrationTestsServer(Lifetime lifetime, IThreading invocator, IWindowsHookManager windowsHookManager, HostInfo hostInfo,
      IComponentContainer componentContainer, ILogger logger, ShellExceptionReportComponent requiredToStartAfterIt,
      [NotNull] ISettingsStore settingsStore, IMainWindow mainWindow = null)
    {
      mySettingsStore = settingsStore;
      myInvocator = invocator;
      myComponentContainer = componentContainer;
      logger.Info("Integration tests server ctor.");
      JetBrains.Util.Logging.Logger.IsFileLoggingEnabled = true;

      lifetime.AddBracket(() => Logger.Verbose("Init."), () => Logger.Verbose("Dispose"));

      // The running-test name property is disposed with the shell lifetime, and its changes are
      // logged under this component's identity.
      lifetime.AddDispose(myRunningTestName);
      myRunningTestName.LogChanges(lifetime, this);

      lifetime.AddDispose(new ParentProcessWatchdog());

      myMainWindowDecal = new MainWindowDecalInTest(lifetime, mainWindow.NotNull(), windowsHookManager);

      // Runs after the decal is created because its ExceptionLogged handler writes to
      // myMainWindowDecal.
      Init_Exceptions(lifetime, hostInfo);

      AutomationProviders.Initialize();

      // Running the tests in the main thread messes up a few things, such as switching windows from the
      // provider like the zoom provider need to act as interactive user manipulation... Switching to a different
      // OS thread seems to have the right effect.
      var invocatorCommThread = JetDispatcher.CreateDispatcherThread(lifetime, "InTestServerCommThread");
      // The service host is registered on this child lifetime, so ending the shell lifetime also
      // closes the service.
      var lifeCommThread = Lifetimes.Define(lifetime, "InTestServerCommThread", null).Lifetime;
      // BeginInvoke only queues the registration on the comm thread, so the service may start
      // listening after the constructor has returned.
      invocatorCommThread.BeginInvoke(lifeCommThread, "RegisterInTestServerComm", () => RegisterService(lifeCommThread, this, myIsRunningInVm));
    }

    MethodBase IIntegrationTestsServer.GetRunningTestMethod()
    {
      return myRunningTestMethod.Value;
    }

    string IIntegrationTestsServer.GetRunningTestName()
    {
      return myRunningTestName.Value;
    }

    // ReSharper disable UnusedMember.Global
    public TimeSpan GetTimeoutForTest()
    {
      // Stays TimeSpan.MaxValue until a RunTest call sets the timeout it received.
      return myRunningTestTimeout.Value;
    }

    private void Init_Exceptions(Lifetime lifetime, HostInfo hostInfo)
    {
      var exceptionManager = new ExceptionManager(lifetime, new NullExceptionStorageLocator(), null, null);
      var exceptionReportConfiguration = new DefaultExceptionReportService();
      // Attaches exception reporting to the logger with no extra data providers and a null storage
      // locator, so logged exceptions go through this pipeline.
      new ExceptionReporting(
        exceptionReportConfiguration, SimpleTaskExecutor.Instance, EmptyList<IExceptionReportDataProvider>.InstanceList, exceptionManager,
        null, null, new SubmitNothingExceptionReportStrategy()
        ).AttachToLogger();

      // Prevent accumulated exceptions to be logged as assertion failures
      lifetime.AddDispose(myExceptionTrap = new ThrowsAccumulatedLoggerExceptions());

      // When the shell lifetime ends, any exceptions still held by the trap are dropped.
      lifetime.AddAction(() => myExceptionTrap.LoggedExceptions.Exceptions.Clear());

      // The |= adds the ContainsErrors flag without clearing other state bits; RunTest overwrites
      // the whole value at the start and end of each test.
      myExceptionTrap.ExceptionLogged += (sender, e) => myMainWindowDecal.CurrentStateFreeThreaded.Value |= MainWindowDecalInTest.States.ContainsErrors;

      // On remote runs, the first logged exception also captures a screenshot of all screens.
      if (myIsRunningInVm)
        myExceptionTrap.ExceptionLogged += myExceptionTrap_ExceptionLogged;
    }

    private void myExceptionTrap_ExceptionLogged(object sender, EventArgs e)
    {
      // The handler unsubscribes itself, so only one screenshot is taken for the lifetime of the
      // component.
      myExceptionTrap.ExceptionLogged -= myExceptionTrap_ExceptionLogged;
      var runningMethodInfo = myRunningTestMethodInfo.Value;
      var sargs = runningMethodInfo != null ? IntegrationTestsServerStub.FormatParameters(runningMethodInfo.Parameters) : "";
      // For example, test "Suite.Foo" with no method info becomes "InTest.Suite.Foo" plus a random
      // name without its extension, with invalid characters replaced, and ".png" appended. The
      // file goes under the temp folder's JetScreenshots directory.
      string fileName = IntegrationTestsServerStub.ReplaceInvalidChars("InTest." + myRunningTestName.Value + sargs + RelativePath.Parse(Path.GetRandomFileName()).NameWithoutExtension) + ".png";
      FileSystemPath fileSystemPath = FileSystemPath.Parse(Path.GetTempPath()).Combine("JetScreenshots");
      if (!fileSystemPath.ExistsDirectory)
        fileSystemPath.CreateDirectory();
      FileSystemPath combine = fileSystemPath.Combine(fileName);
      ScreenshotHelper.CaptureScreenshotAllScreens(combine);
    }

    private static void RegisterService([NotNull] Lifetime lifetimeOuter, [NotNull] IIntegrationTestsServer instance, bool isRunningInVm)
    {
      if (lifetimeOuter == null) throw new ArgumentNullException("lifetimeOuter");
      if (instance == null) throw new ArgumentNullException("instance");

      Logger.Verbose("Opening service…");

      // WCF captures the current synchronization context when the host opens, so incoming calls
      // are dispatched onto this comm dispatcher thread.
      SynchronizationContext.SetSynchronizationContext(new DispatcherSynchronizationContext());

      // Passing a service instance requires InstanceContextMode.Single, which is set below before
      // Open.
      var serviceHost = new ServiceHost(instance);
      ServiceEndpoint endpoint;
      // The process id is part of the address, so a client can reach the server of one specific
      // process.
      string currentProcessId = Process.GetCurrentProcess().Id.ToString(CultureInfo.InvariantCulture);
      if (isRunningInVm)
      {
        // Remote runs listen over TCP on the resolved local host name; local runs use a named
        // pipe.
        string hostName = Dns.GetHostEntry("LocalHost").HostName;
        Logger.Verbose("Using host: " + hostName);
        endpoint = serviceHost.AddServiceEndpoint(typeof (IIntegrationTestsServer),
          IntegrationTestsServerStub.CreateServiceBinding(), IntegrationTestsServerStub.GetNetTcpWcfServiceAddress(hostName, currentProcessId));
      }
      else
      {
        endpoint = serviceHost.AddServiceEndpoint(typeof (IIntegrationTestsServer),
          IntegrationTestsServerStub.CreateNamedPipeBinding(), IntegrationTestsServerStub.GetPipeWcfServiceAddress(currentProcessId));
      }
      // WCF adds a ServiceBehaviorAttribute to the description when the service type has none, so
      // Find returns one here.
      var behaviorAttribute = serviceHost.Description.Behaviors.Find<ServiceBehaviorAttribute>();
      behaviorAttribute.InstanceContextMode = InstanceContextMode.Single;
      // Faults returned to the client carry the server's exception details.
      behaviorAttribute.IncludeExceptionDetailInFaults = true;
      serviceHost.Open();

      lifetimeOuter.AddDispose(serviceHost);

      Logger.Verbose("Service running." + endpoint.Address);
    }

    /// <summary>
    /// Runs synchronously on the calling thread and blocks until the test body and the parameter
    /// cleanup finish. Test failures are logged rather than thrown, so they reach the caller
    /// through the exception trap and TaskResult.SetException.
    /// </summary>
    TaskResult IIntegrationTestsServer.RunTest([NotNull] string sTestName, [NotNull] TestClassInfo classInfo, [NotNull] TestMethodInfo methodInfo, TestRunFlags flags, TimeSpan timeoutForTest)
    {
      // ReSharper restore UnusedMember.Global
      if (classInfo == null)
        throw new ArgumentNullException("classInfo");
      if (methodInfo == null)
        throw new ArgumentNullException("methodInfo");
      // An empty test name is also rejected with ArgumentNullException.
      if (sTestName.IsEmpty())
        throw new ArgumentNullException("sTestName");

      // This directory is passed to the helpers that resolve the test method and class.
      var directory = FileSystemPathEx.GetPath(Assembly.GetExecutingAssembly()).Directory;
      var taskResult = new TaskResult();
      // Per-call lifetime: terminating it in finally removes the per-test log listener and any
      // child parameter container, and ends the values set on the running-test properties.
      var lifetimeDef = Lifetimes.Define(EternalLifetime.Instance);
      try
      {
        var lifetime = lifetimeDef.Lifetime;
        // Logs "Requested" now and "Done" when the lifetime terminates, even if the test throws.
        lifetime.AddBracket(() => Logger.Verbose("Requested to run {0} from {1}. RunPart is {2}.", sTestName.QuoteIfNeeded(), classInfo, methodInfo),
          () => Logger.Verbose("Done with {0} from {1}. RunPart is {2}.", sTestName.QuoteIfNeeded(), classInfo, methodInfo));

        myMainWindowDecal.CurrentStateFreeThreaded.Value = MainWindowDecalInTest.States.NowTestRunning;

        myRunningTestName.SetValue(lifetime, sTestName);

        myRunningTestMethodInfo.SetValue(lifetime, methodInfo);

        myRunningTestTimeout.SetValue(lifetime, timeoutForTest);

        try
        {
          string args = IntegrationTestsServerStub.FormatParameters(methodInfo.Parameters);

          // Despite its name, this holds the test name after its first dot plus the formatted
          // parameters. "Suite.Foo" gives "Foo" + args; with no dot, IndexOf returns -1, so the
          // whole name is kept.
          string dateTimeStamp = IntegrationTestsServerStub.ReplaceInvalidChars(sTestName.Substring(sTestName.IndexOf(".", StringComparison.Ordinal) + 1) + args);
          // The application-wide setting decides the level of the per-test log file added below.
          LoggingLevel loggingLevel = mySettingsStore.BindToContextTransient(ContextRange.ApplicationWide).GetValue((IntegrationTestsServerSettingsKey key) => key.LoggingLevel, null);
          JetBrains.Util.Logging.LogManager.Instance.AddOmnipresentLogger(lifetime, new FileLogEventListener(JetBrains.Util.Logging.Logger.GetDefaultLogFile(dateTimeStamp)), loggingLevel);

          MethodInfo method = IntegrationClassHelpers.BuildMethodInfo(methodInfo, directory);

          Type instanceType = IntegrationClassHelpers.BuildType(classInfo, directory);
          // The instance may come from a cache tied to the component container, so state on the
          // test class can persist between tests.
          object instance = ServerObjectCache.GetInstance(myComponentContainer).InstantiateTypeOrGetCached(instanceType, classInfo.ConstructorParameters);
          myRunningTestMethod.SetValue(lifetime, method);

          // Run returns a task of a task for the async lambda, and Unwrap flattens it. Binding,
          // the body and then the cleanup run in sequence, so the child container lives until the
          // body is done.
          Task<object> bgTask = myInvocator.Tasks
            .Run(lifetime, Scheduling.ProcessContinuously,
              async () =>
              {
                var boundTestMethodParameterValues = await RunTest_BindMethodParameterValues(lifetime, method, methodInfo);
                var bodyResult = await RunTest_InvokeBody(lifetime, method, instance, boundTestMethodParameterValues.ParameterValues, flags);
                // A cleanup built with new Task is still in the Created state and has to be
                // started. The shared completed task from the Empty or no-parameter path is not
                // started again.
                if (boundTestMethodParameterValues.CleanupTask.Status == TaskStatus.Created)
                  boundTestMethodParameterValues.CleanupTask.Start(TaskScheduler.Default);
                await boundTestMethodParameterValues.CleanupTask;
                return bodyResult;
              }).Unwrap();
          // Faults arrive wrapped in AggregateException and are logged by the general catch below.
          bgTask.Wait();
          object result = bgTask.Result;

          // Defaults: no new server pid and no response. Performance reports become the response
          // if there are any, but a non-null test result replaces them.
          taskResult.SetNewServerPid(0);
          taskResult.SetResponse(null);

          List<Report> reports = myComponentContainer.GetComponent<IPerformanceTracking>().PopResults();
          if (reports.Any())
            taskResult.SetResponse(reports);

          if (result != null)
          {
            // An InTestServerId result reports the pid of a new server instead of being passed
            // back as the response.
            if (result is InTestServerId)
              taskResult.SetNewServerPid((int) result);
            else
              taskResult.SetResponse(result);
          }
        }
        catch (TargetInvocationException e)
        {
          Logger.Error(e.InnerException);
        }
        catch (Exception e)
        {
          Logger.Error(e);
        }
      }
      finally
      {
        lifetimeDef.Terminate();
      }

      // Pumps the dispatcher for 1.5 seconds so queued work and late exceptions surface before
      // collection.
      JetDispatcher.Run(TimeSpan.FromSeconds(1.5));

      // Get the latest exceptions ...
      var shellExceptionReportComponent = myComponentContainer.GetComponent<ShellExceptionReportComponent>();
      // Exceptions held by the shell report component are copied into the trap, so one TaskResult
      // carries both sources.
      if (shellExceptionReportComponent.ExceptionCount > 0 &&
          shellExceptionReportComponent.Exceptions.Any(a => a.Exception != null))
      {
        var ex = shellExceptionReportComponent.Exceptions;
        myExceptionTrap.LoggedExceptions.Exceptions.AddRange(ex.Select(a => a.Exception));
      }

      // .. and traps them!
      var trappedExceptions = myExceptionTrap.RecycleLoggedExceptions();
      if (trappedExceptions.Exceptions.Count > 0)
        taskResult.SetException(trappedExceptions);
      // The decal ends either ContainsErrors or Clear, replacing the NowTestRunning state set at
      // the start.
      myMainWindowDecal.CurrentStateFreeThreaded.Value = trappedExceptions.Exceptions.Count > 0 ? MainWindowDecalInTest.States.ContainsErrors : MainWindowDecalInTest.States.Clear;

      Logger.Verbose("{0} had {1} exceptions.", sTestName.QuoteIfNeeded(), trappedExceptions.Exceptions.Count);

      return taskResult;
    }

    private struct BoundTestMethodParameterValues
    {
      [NotNull]
      public Task CleanupTask;
      [NotNull]
      public object[] ParameterValues;

      /// <summary>
      /// No parameters and an already-completed cleanup, so RunTest's await returns at once and
      /// nothing is started.
      /// </summary>
      public static BoundTestMethodParameterValues Empty
      {
        get { return new BoundTestMethodParameterValues {ParameterValues = EmptyArray.GetInstance<object>(), CleanupTask = JetBrains.Application.Threading.Tasks.TaskEx.CompletedTask}; }
      }
    }

    [NotNull]
    [DebuggerStepThrough]
    private async Task<BoundTestMethodParameterValues> RunTest_BindMethodParameterValues([NotNull] Lifetime lifetime, [NotNull] MethodInfo method, [NotNull] TestMethodInfo methodInfo)
    {
      if (lifetime == null) throw new ArgumentNullException("lifetime");
      if (method == null) throw new ArgumentNullException("method");
      if (methodInfo == null) throw new ArgumentNullException("methodInfo");

      // A parameterless test method skips the child container and the free-threaded binding task.
      if (method.GetParameters().IsEmpty())
        return BoundTestMethodParameterValues.Empty;

      var bindingTask = myInvocator.Tasks
        .Run(lifetime, Scheduling.FreeThreaded,
          () =>
          {
            IComponentContainer container;
            Task taskCleanup;
            // If the method declares parameters but the TestMethodInfo supplies none, binding
            // resolves them from the shell container with nothing to clean up.
            if (!methodInfo.Parameters.IsNullOrEmpty())
            {
              LifetimeDefinition defContainer = Lifetimes.Define(lifetime, "TestMethodFactoryComponentContainer");
              // The child container must be released once the test body ends; this task terminates
              // its lifetime and is started and awaited only after the body has run.
              taskCleanup = new Task(() => defContainer.Terminate());

              // The child container is chained to the shell container and holds each supplied
              // parameter value. It is composed before binding, so lookups the supplied values
              // cannot satisfy can go to the shell container.
              ComponentContainer containerParams = new ComponentContainer(defContainer.Lifetime, "ServerParametersContainer");
              DelegatingContainer.ChainTo(containerParams, myComponentContainer);
              methodInfo.Parameters.ForEach(p => containerParams.Register(p));
              containerParams.Compose();

              container = containerParams;
            }
            else
            {
              container = myComponentContainer;
              taskCleanup = JetBrains.Application.Threading.Tasks.TaskEx.CompletedTask;
            }

            return new BoundTestMethodParameterValues
            {
              ParameterValues = method.BindMethodParameters(container),
              CleanupTask = taskCleanup
            };
          });
      return await bindingTask;
    }

    [NotNull]
    [DebuggerStepThrough]
    private async Task<object> RunTest_InvokeBody([NotNull] Lifetime lifetime, [NotNull] MethodInfo method, object instance, [NotNull] object[] paramvalues, TestRunFlags flags)
    {
      if (lifetime == null) throw new ArgumentNullException("lifetime");
      if (method == null) throw new ArgumentNullException("method");
      if (paramvalues == null) throw new ArgumentNullException("paramvalues");

      // RunOnMainThread tests run under MainGuarded and assert dispatcher access; other tests run
      // ProcessContinuously.
      bool isMainThreadTest = (flags & TestRunFlags.RunOnMainThread) != 0;

      Scheduling scheduling = isMainThreadTest ? Scheduling.MainGuarded : Scheduling.ProcessContinuously;
      return await myInvocator.Tasks
        .Run(lifetime, scheduling,
          async () =>
          {
            if (isMainThreadTest)
              myInvocator.Dispatcher.AssertAccess();

            // Exceptions thrown by the test come out of Invoke wrapped in
            // TargetInvocationException.
            object result = method.Invoke(instance, paramvalues);

            var taskResult = result as Task;
            // A result that is not a Task, including null, is returned unchanged.
            if (taskResult == null)
              return result;

            if (isMainThreadTest)
              throw new InvalidOperationException("A test with the RunOnMainThread flag must not return Tasks as its result.");

            // The continuation runs whether the task succeeded or faulted. Reading Result on a
            // faulted task throws AggregateException, so the fault propagates to RunTest.
            return await taskResult.ContinueWith(tasked =>
            {
              Type taskedType = tasked.GetType();

              // The property name comes from the expression t => t.Result and is looked up on the
              // task's runtime type, so a plain Task has no match and yields Missing.Value.
              var resultGetter = taskedType
                .GetProperty(((Expression<Func<Task<object>, object>>) (t => t.Result)).GetInstanceMemberName(),
                  BindingFlags.Instance | BindingFlags.Public);
              // Requires a public parameterless getter, which rules out indexers and non-public
              // accessors.
              if (resultGetter != null && resultGetter.GetGetMethod(false) != null && resultGetter.GetGetMethod(false).GetParameters().IsEmpty())
              {
                // ReSharper disable AssignNullToNotNullAttribute
                object taskResultValue = resultGetter.GetValue(tasked, EmptyArray.GetInstance<object>());
                // ReSharper restore AssignNullToNotNullAttribute
                if (taskResultValue != null && taskResultValue.GetType().Name == "VoidTaskResult")
                  taskResultValue = Missing.Value;
                // A Task<T> returns its value. A task whose result type is named VoidTaskResult,
                // the result of a non-generic async method, is mapped to Missing.Value like a
                // plain Task.
                return taskResultValue;
              }
              return Missing.Value;
            });
          });
    }
  }
}
