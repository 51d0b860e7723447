/*
 * Describes a test class by assembly file name and full type name, with optional constructor
 * arguments and object id, in a serializable form for the test server. Constructor arguments are
 * kept wrapped through CustomSerializationContainer and unwrapped on every read.
 */
using System;
using System.IO;
using JetBrains.Annotations;
using JetBrains.Util;

namespace JetBrains.Platform.Test.Integration.FrameworkCommon.Server
{
    [Serializable]
    public class TestClassInfo
    {
        [NotNull]
        public readonly string AssemblyName;

        [NotNull]
        public readonly string ClassFullName;

        [CanBeNull]
        public readonly string ObjectId; 

        [CanBeNull]
        public object[] ConstructorParameters
        {
            get => CustomSerializationContainer.UnwrapArray(myConstructorParameters);
            // Wrapping happens on set, so the stored field always holds the serializable form.
            set => myConstructorParameters = CustomSerializationContainer.WrapArray(value);
        }

        [CanBeNull]
        private object[] myConstructorParameters;

        private TestClassInfo([NotNull] string assemblyName, [NotNull] string className, [CanBeNull] object[] ctorParams, [CanBeNull] string objectId)
        {
            if (assemblyName == null) throw new ArgumentNullException(nameof(assemblyName));
            if (className == null) throw new ArgumentNullException(nameof(className));

            ConstructorParameters = ctorParams;
            ObjectId = objectId;

            AssemblyName = assemblyName;
            ClassFullName = className;
        }
        
        [NotNull]
        public static TestClassInfo Build([NotNull] Type type)
        {
            // CodeBase is a file URI; GetFileName keeps its last segment, such as Tests.dll for a
            // path ending in that name.
            return new TestClassInfo(Path.GetFileName(type.Assembly.CodeBase), type.FullName, null, null);
        }

        [NotNull]
        public static TestClassInfo Build([NotNull] Type type, object[] ctorParams, string objectId)
        {
            return new TestClassInfo(Path.GetFileName(type.Assembly.CodeBase), type.FullName, ctorParams, objectId);
        }

        public override string ToString()
        {
            // For example, "Ns.MyTests @Tests.dll".
            return $"{ClassFullName} @{AssemblyName}";
        }
    }
}
