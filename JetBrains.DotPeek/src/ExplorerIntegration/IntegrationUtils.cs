/*
 * Exposes the assembly containing RegistryApplicationRecordManager, along with its file location
 * as a FileSystemPath and its assembly version.
 */
using JetBrains.Util;
using System;
using System.Reflection;

namespace JetBrains.DotPeek.ExplorerIntegration
{
    public static class IntegrationUtils
    {
        /// <summary>
        /// Expression-bodied, so each access re-evaluates; nothing is cached.
        /// </summary>
        public static Assembly Executable => typeof(RegistryApplicationRecordManager).Assembly;
        public static FileSystemPath ExecutablePath => FileSystemPath.Parse(Executable.Location);
        public static Version ExecutableVersion => Executable.GetName().Version;
    }
}
