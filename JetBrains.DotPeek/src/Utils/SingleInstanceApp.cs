/*
 * Keeps one running instance per identifier, using that identifier as the name of both a mutex and
 * a named pipe. A later instance calls PassArgumentsToFirstInstance to send its working directory
 * and arguments. The first instance calls ListenForArgumentsFromSuccessiveInstances, whose
 * background loop reads each message and raises ArgumentsReceived. The constructor decides mutex
 * ownership, and Dispose releases the mutex only while this instance owns it.
 */
#region

using System;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Threading;
using JetBrains.Util.Logging;

#endregion

namespace JetBrains.DotPeek.Utils
{
  public sealed class SingleInstanceController : IDisposable
  {
    private readonly string myIdentifier;
    private bool myOwnsMutex;
    private readonly Mutex myMutex;

    /// <summary>
    /// Starts with an empty handler so the event can be raised without a null check.
    /// </summary>
    public event EventHandler<ArgumentsReceivedEventArgs> ArgumentsReceived = (d, e) => {};

    public SingleInstanceController(string identifier)
    {
      myIdentifier = identifier;
      // createdNew is true only when this call created the mutex, and only then does
      // initiallyOwned grant ownership; an existing mutex leaves this instance without it.
      myMutex = new Mutex(initiallyOwned: true, name: identifier, createdNew: out myOwnsMutex);
    }

    public bool IsFirstInstance
    {
      get { return myOwnsMutex; }
    }

    public bool PassArgumentsToFirstInstance(string[] arguments)
    {
      if (IsFirstInstance) throw new InvalidOperationException("This is the first instance.");
      try
      {
        using (var pipeServer = new NamedPipeClientStream(myIdentifier))
        using (var bw = new BinaryWriter(pipeServer))
        {
          // Waits at most 500 ms for the first instance's pipe; a timeout or IO error returns
          // false instead of throwing.
          pipeServer.Connect(500);
          // The layout must match ListenForArguments: the working directory, then the argument
          // count, then each argument as a length-prefixed string.
          bw.Write(Directory.GetCurrentDirectory());
          bw.Write(arguments.Length);
          foreach (var arg in arguments) bw.Write(arg);
        }
        return true;
      }
      catch (TimeoutException)
      {
      }
      catch (IOException)
      {
      }
      return false;
    }

    public void ListenForArgumentsFromSuccessiveInstances()
    {
      var thread = new Thread(ListenForArguments)
      {
        IsBackground = true,
        Name = "ListenForArgumentsFromSuccessiveInstances"
      };
      thread.Start();
    }

    private void ListenForArguments()
    {
      while (true)
      {
        try
        {
          if (!myOwnsMutex)
          {
            // This is necessary to treat the app as a singleton in the sophisticated scenario
            // when the app isn't killed but starts a new instance (e.g. Plugin upgrade or file association change)
            try
            {
              myMutex.WaitOne();
            }
            catch (AbandonedMutexException)
            {
              // ignored
            }

            // From here on this instance acts as the first one, and Dispose will release the
            // mutex.
            myOwnsMutex = true;
          }

          Logger.LogMessage(string.Format("ListenForArgumentsFromSuccessiveInstances: listening, PID={0}",
            Process.GetCurrentProcess().Id));
          // Each pass serves exactly one client: the pipe is created, one message is read, and the
          // pipe is disposed before the 500 ms sleep and the next pass.
          using (var pipeServer = new NamedPipeServerStream(myIdentifier))
          using (var br = new BinaryReader(pipeServer))
          {
            // Wait for a client to connect
            pipeServer.WaitForConnection();

            var workingDirectory = br.ReadString();
            var length = br.ReadInt32();
            var arguments = new string[length];
            for (var i = 0; i < length; i++)
              arguments[i] = br.ReadString();

            // The event is raised on a thread-pool thread, so a slow handler doesn't delay
            // accepting the next connection.
            ThreadPool.QueueUserWorkItem(
              _ =>
                ArgumentsReceived(
                  this,
                  new ArgumentsReceivedEventArgs
                  {
                    Args = arguments,
                    WorkingDirectory = workingDirectory
                  }));
          }
        }
        catch (IOException)
        {
          // no one is interested in it anyway
        }
        catch (Exception ex)
        {
          Logger.LogException(ex);
        }
        Thread.Sleep(TimeSpan.FromMilliseconds(500));
      }
      // Should never reach this point.
    }

    #region IDisposable members

    public void Dispose()
    {
      if (myMutex != null && myOwnsMutex)
      {
        try { myMutex.ReleaseMutex(); }
        catch (ApplicationException) { } // ownership was taken by the listener thread, not the calling thread
      }
      if (myMutex != null) myMutex.Close();
    }

    #endregion
  }

  public class ArgumentsReceivedEventArgs : EventArgs
  {
    public string[] Args { get; set; }
    public string WorkingDirectory { get; set; }
  }
}
