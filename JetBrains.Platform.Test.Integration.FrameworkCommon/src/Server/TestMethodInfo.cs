/*
 * Describes one test method by its TestClassInfo, name and arguments for sending to the test
 * server. Arguments are stored wrapped through CustomSerializationContainer, like TestClassInfo's
 * constructor arguments.
 */
using System;
using System.Reflection;
using JetBrains.Annotations;

namespace JetBrains.Platform.Test.Integration.FrameworkCommon.Server
{
    [Serializable]
    public class TestMethodInfo
    {
        [NotNull]
        public readonly TestClassInfo ClassInfo;

        [NotNull]
        public readonly string MethodName;

        [NotNull]
        public object[] Parameters
        {
            get => CustomSerializationContainer.UnwrapArray(myParameters);
            set => myParameters = CustomSerializationContainer.WrapArray(value);
        }

        private object[] myParameters;

        private TestMethodInfo([NotNull] TestClassInfo testClassInfo, [NotNull]string methodName, [CanBeNull] object[] parameters)
        {
            if (testClassInfo == null) throw new ArgumentNullException(nameof(testClassInfo));
            if (methodName == null) throw new ArgumentNullException(nameof(methodName));

            // A null argument list becomes an empty array, keeping Parameters non-null.
            Parameters = parameters ?? new object[0];

            ClassInfo = testClassInfo;
            MethodName = methodName;
        }

        [NotNull]
        public static TestMethodInfo Build([NotNull] MethodBase methodInfo, [NotNull, ItemCanBeNull] params object[] parameters)
        {
            // The class info is built from DeclaringType alone, so it carries no constructor
            // arguments or object id.
            return new TestMethodInfo(TestClassInfo.Build(methodInfo.DeclaringType), methodInfo.Name, parameters);
        }

        public override string ToString()
        {
            // For example, "Ns.MyTests.Run @Tests.dll".
            return $"{ClassInfo.ClassFullName}.{MethodName} @{ClassInfo.AssemblyName}";
        }
    }
}
