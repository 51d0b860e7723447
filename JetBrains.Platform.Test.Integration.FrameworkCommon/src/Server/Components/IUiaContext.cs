/*
 * Exposes the threading object and the JetDispatcherTaskScheduler that implementations provide as
 * UiaScheduler.
 */
using JetBrains.Annotations;

namespace JetBrains.Platform.Test.Integration.FrameworkCommon.Server.Components
{
    public interface IUiaContext
    {
        JetBrains.Threading.IThreading Threading { get; }
        JetBrains.Application.Threading.Tasks.JetDispatcherTaskScheduler UiaScheduler { get; }
    }
}
