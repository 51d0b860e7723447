using System;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Threading;
using JetBrains.Util;
using JetBrains.Util.Logging;

namespace JetBrains.DotPeek.Utils
{
  /// <summary>
  /// Uses a named mutex to pick the first instance, and a named pipe with the same identifier to
  /// send later instances' arguments to it.
  /// </summary>
  public sealed class SingleInstanceController : IDisposable
  {
    private readonly string myIdentifier;
    private bool myOwnsMutex;
    private readonly Mutex myMutex;
    
    public SingleInstanceController(string identifier)
    {
      myIdentifier = identifier;
      // Taking initial ownership here decides IsFirstInstance; later instances get false and must
      // forward their arguments.
      myMutex = new Mutex(true, identifier, out myOwnsMutex);
    }

    public event EventHandler<ArgumentsReceivedEventArgs> ArgumentsReceived = (_, __) => { };

    public bool IsFirstInstance => myOwnsMutex;

    /// <summary>
    /// Wire format: working directory, then the argument count as Int32, then each argument, all
    /// written with BinaryWriter. The listener reads them in the same order. Returns false if no
    /// listener answers within 500 ms or the pipe breaks.
    /// </summary>
    public bool PassArgumentsToFirstInstance(string[] arguments)
    {
      if (IsFirstInstance)
        throw new InvalidOperationException("This is the first instance.");

      try
      {
        using (var client = new NamedPipeClientStream(myIdentifier))
        using (var writer = new BinaryWriter(client))
        {
          client.Connect(500);
          // The working directory is sent so relative paths in the arguments can be resolved by
          // the receiving instance.
          writer.Write(Directory.GetCurrentDirectory());
          writer.Write(arguments.Length);
          foreach (string arg in arguments)
            writer.Write(arg);
        }

        return true;
      }
      catch (TimeoutException)
      {
        // Couldn't connect to the server.
        // The server likely doesn't exist or is in the process of being shutdown.
      }
      catch (IOException)
      {
        // We were connected to a server, but it we lost connection.
        // Most likely the server termianted while we were writing.
        // could also throw if the origin instance crashed during communication.
      }

      return false;
    }

    public void ListenForArgumentsFromSuccessiveInstances()
    {
      new Thread(ListenForArguments)
        {
          IsBackground = true,
          Name = "ListenForArgumentsFromSuccessiveInstances"
        }.Start();
    }

    private void ListenForArguments()
    {
      while (true)
      {
        try
        {
          // A non-first instance blocks here until the owner exits, then becomes the listener.
          if (!myOwnsMutex)
          {
            try
            {
              myMutex.WaitOne();
            }
            catch (AbandonedMutexException)
            {
              // The original instance exited without releasing the mutex;
              // this instance takes over.
            }

            myOwnsMutex = true;
          }

          Logger.LogMessage(
            "ListenForArgumentsFromSuccessiveInstances: listening, PID={0}", Process.GetCurrentProcess().Id);
          // One pipe server is created per connection; after each client the loop builds a new
          // one.
          using (var server = new NamedPipeServerStream(myIdentifier))
          using (var reader = new BinaryReader(server))
          {
            server.WaitForConnection();
            string workingDirectory = reader.ReadString();

            int length = reader.ReadInt32();
            var arguments = new string[length];
            for (int i = 0; i < length; i++)
              arguments[i] = reader.ReadString();

            // The event is raised on the thread pool so a slow handler does not delay accepting
            // the next connection.
            ThreadPool.QueueUserWorkItem(_ =>
            {
              ArgumentsReceived(this
                , new ArgumentsReceivedEventArgs
                  {
                    Args = arguments,
                    WorkingDirectory = workingDirectory
                  });
            });
          }
        }
        catch (IOException)
        {
          // Pipe was broken, continue so the loop and wait for the
          // next client to connect.
        }
        catch (Exception e)
        {
          Logger.LogException(e);
        }

        // The pause keeps a repeatedly failing pipe from spinning the loop.
        Thread.Sleep(TimeSpan.FromMilliseconds(500));
      }
    }

    public void Dispose()
    {
      // Only the owning instance may release the mutex; releasing from another thread would throw.
      if (myMutex != null && myOwnsMutex)
      {
        try
        {
          myMutex.ReleaseMutex();
        }
        catch (ApplicationException)
        {
          // Ownership was taken by the listener thread, not the calling thread.
        }
      }

      if (myMutex != null)
        myMutex.Close();
    }
  }

  public class ArgumentsReceivedEventArgs : EventArgs
  {
    public string[] Args { get; set; }
    public string WorkingDirectory { get; set; }
  }
}
