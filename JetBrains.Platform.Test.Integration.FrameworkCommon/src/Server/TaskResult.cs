/*
 * Collects a test task's outcome for transport: wrapped response data, a new server id, a message
 * and converted exceptions. SetException caps and converts a CompoundException, appends it to
 * earlier entries and records whether an NUnit ignore sits inside; ThrowIfUnsuccessful turns that
 * state back into a thrown exception.
 */
using System;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.Util;

namespace JetBrains.Platform.Test.Integration.FrameworkCommon.Server
{
    [Serializable]
    public class TaskResult
    {
        [CanBeNull]
        public TaskException[] Exceptions;
        public bool HasIgnoreExceptions;

        /// <summary>
        /// A null or empty Exceptions array counts as success, so a result with no SetException
        /// call succeeds.
        /// </summary>
        public bool IsSuccessful => Exceptions == null || Exceptions.Length == 0;

        private CustomSerializationContainer myResponseContainer;
        private int myNewServerPid;

        /// <summary>
        /// An id that was never set stays 0, which reads as DefaultInstance.
        /// </summary>
        public InTestServerId NewServerPid => (InTestServerId)myNewServerPid;
        public object Response => myResponseContainer.Unwrap();

        public void SetResponse(object data)
        {
            myResponseContainer = CustomSerializationContainer.Wrap(data);
        }

        public void SetNewServerPid(int pid)
        {
            myNewServerPid = pid;
        }

        [CanBeNull]
        public string Message;

        public void SetException([NotNull] JetBrains.Util.CompoundException ex)
        {
            if (ex == null) throw new ArgumentNullException(nameof(ex));

            // Trims in place: with 25 inner exceptions, the 5 after the first 20 are removed and
            // one summary exception is added, leaving 21; the caller's CompoundException is
            // changed too.
            if (ex.Exceptions.Count > 20)
            {
                var tooManyExs = new Exception($"Too many exceptions ({ex.Exceptions.Count}) showing only 20.");
                var exClones = ex.Exceptions.Except(ex.Exceptions.Take(20)).ToArray();
                ex.Exceptions.RemoveRange(exClones);
                ex.Exceptions.Add(tooManyExs);
            }

            // Appends to existing entries, while Message is overwritten by each call.
            Exceptions = (Exceptions ?? EmptyArray<TaskException>.Instance).Concat(
                    TaskExecutor.ConvertExceptions(ex, out Message)
                ).ToArray();

            SetHasIgnoreExceptions(ex);
        }

        public void ThrowIfUnsuccessful()
        {
            if (IsSuccessful) return;

            var message = new System.Text.StringBuilder();

            message.AppendLine(Message.IsNotEmpty() ? Message : "The task has failed.");

            foreach (var exWrapper in Exceptions)
            {
                message.AppendLine();
                message.AppendLine("————————————————————————————————");
                message.AppendLine(exWrapper.Message);
                message.AppendLine(exWrapper.StackTrace);
            }

            // Any nested NUnit IgnoreException makes the whole result throw as ignored rather than
            // failed.
            if (HasIgnoreExceptions)
                throw new NUnit.Framework.IgnoreException(message.ToString());
            else
                throw new InvalidOperationException(message.ToString());
        }

        private void SetHasIgnoreExceptions(Exception ex)
        {
            // Stops once the flag is set; a compound exception is searched through its children
            // rather than its own inner chain.
            if (HasIgnoreExceptions) return;

            if (ex is JetBrains.Util.CompoundException compoundEx)
            {
                compoundEx.Exceptions.ForEach(SetHasIgnoreExceptions);
                return;
            }

            for (var e = ex; e != null && !HasIgnoreExceptions; e = e.InnerException)
                if (e is NUnit.Framework.IgnoreException)
                    HasIgnoreExceptions = true;
        }
    }
}
