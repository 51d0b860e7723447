/*
 * Declares the WCF contract a test client uses to ask a server process to run a test and report on
 * it, plus serializable types passed with it. RunTest receives class and method descriptions,
 * flags and a timeout, and returns a TaskResult; the other operations query the running test and
 * its timeout.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.ServiceModel;
using JetBrains.Annotations;

namespace JetBrains.Platform.Test.Integration.FrameworkCommon.Server
{
    [ServiceContract(Namespace = "http://JetBrains/Platform/IntegrationTestsServer")]
    [ServiceKnownType(typeof(CustomSerializationContainer))]
    public interface IIntegrationTestsServer
    {
        [OperationContract]
        [CanBeNull]
        MethodBase GetRunningTestMethod();

        [OperationContract]
        [CanBeNull]
        string GetRunningTestName();

        [OperationContract]
        TimeSpan GetTimeoutForTest();

        [OperationContract]
        [NotNull]
        TaskResult RunTest([NotNull] string sTestName, [NotNull] TestClassInfo classInfo, [NotNull] TestMethodInfo methodInfo, TestRunFlags flags, TimeSpan timeoutForTest);
    }

    [Serializable]
    [DataContract(Namespace = "http://JetBrains/Platform/IntegrationTestsServer")]
    [Flags]
    public enum TestRunFlags
    {
        [EnumMember(Value = "RunOnMainThread")] RunOnMainThread = 1 << 0
    }

    public enum InTestServerId
    {
        DefaultInstance = 0
    }

    public interface ITestWithSite
    {
        void SetSite([NotNull] JetBrains.DataFlow.Lifetime lifetime, [NotNull] JetBrains.Application.Components.IComponentContainer site);
    }
}
