/*
 * Serves generated PDB files over HTTP to debuggers. A background thread accepts requests and
 * queues each one as a task. A path that names a PDB and signature goes to the PDB manager, which
 * gets two callbacks: the first writes a header and leaves the response open, and the second
 * writes the file body or sends a 404. Any other path gets a 404 whose text names the kind of file
 * that cannot be produced. Disposal stops the listener, which ends the accept loop.
 */
using System;
using System.Net;
using System.Text;
using System.Threading;
using JetBrains.Annotations;
using JetBrains.Application.Infra;
using JetBrains.Application.Threading.Tasks;
using JetBrains.Metadata.Debug.Pdb;
using JetBrains.Metadata.Utils.PE.Directories;
using JetBrains.Symbols.SymbolsCache;
using JetBrains.Util;
using JetBrains.Util.Logging;
using JetBrains.Util.Threading.Tasks;

namespace JetBrains.DotPeek.SymbolServer
{
  /// <summary>
  /// myRunning is true only after the listener has started; myListener stays null when startup
  /// fails or HttpListener is unsupported.
  /// </summary>
  public class SymbolServer : IDisposable
  {
    private readonly PdbManager myPdbManager;
    private readonly ITaskHost myTaskHost;
    private bool myRunning;
    private bool myDisposed;
    private readonly HttpListener myListener;
    private Thread myThread;
    private const string SecondDirectoryStructureFlag = "index2.txt";
    private const string PointerFile = "file.ptr";
    private const string ReferencesFile = "refs.ptr";
    private const string FaviconFile = "favicon.ico";

    public bool IsRunning
    {
      get { return myRunning; }
    }

    public static bool IsAvailable()
    {
      return HttpListener.IsSupported;
    }

    public SymbolServer(ushort port, [NotNull] PdbManager pdbManager, [NotNull] ITaskHost taskHost)
    {
      if (pdbManager == null) throw new System.ArgumentNullException("pdbManager");
      if (taskHost == null) throw new System.ArgumentNullException("taskHost");

      myPdbManager = pdbManager;
      myTaskHost = taskHost;

      // Without HttpListener support the constructor returns early, leaving the server not
      // running.
      if (!IsAvailable())
      {
        MessageBox.ShowError("Cannot start symbol server.\n\nHttpListener is not supported by your operation system. Sorry!", "Symbol Server");
        return;
      }

      try
      {
        myListener = new HttpListener();
        myListener.Prefixes.Add(SymbolServerUtils.GetAddress(port));
        myListener.Start();

        // The flag is set before the thread starts so that Listen's loop condition already holds
        // on its first check.
        myRunning = true;

        myThread = new Thread(Listen);
        myThread.Start();
      }
      catch (HttpListenerException exception)
      {
        MessageBox.ShowError(string.Format("Cannot start symbol server.\n\n{0}", exception.Message), "Symbol Server");
        // On any startup failure a listener that already started is stopped and dropped, so
        // IsRunning stays false.
        if (myListener != null)
        {
          if (myListener.IsListening)
            myListener.Stop();
        }
        myListener = null;        
      }
      catch (Exception exception)
      {
        Logger.LogException("Cannot start symbol server.", exception);
        if (myListener != null)
        {
          if (myListener.IsListening)
            myListener.Stop();
        }
        myListener = null;
      }
    }

    private void Listen()
    {
      try
      {
        // GetContext blocks; stopping the listener makes it throw HttpListenerException, which the
        // catch below turns into a normal exit of the thread.
        while (myRunning)
        {
          var context = myListener.GetContext();
          // Each request runs as its own task tied to the PDB manager's lifetime, so the accept
          // loop never waits for generation.
          myTaskHost.Queue(myPdbManager.Lifetime, () => ProcessRequest(context), TaskPriority.Normal);
        }
      }
      catch (HttpListenerException)
      {
        // Ignore
      }
    }

    private void ProcessRequest(HttpListenerContext context)
    {
      if (context == null)
        return;

      string pdbName;
      string pdbSignature;
      if (TryExtractPdbNameAndSignature(context.Request.Url.AbsolutePath, out pdbName, out pdbSignature))
      {
        myPdbManager.TryGetPdb(pdbName, pdbSignature, 
          debugInfoType => StartHandlePdbRequest(context, debugInfoType),
          (pdbPath, debugInfoType) =>
                              {
                                // An empty or absent file means the PDB could not be produced for
                                // this name and signature, so the debugger gets a 404 instead.
                                if (pdbPath == null || pdbPath.IsEmpty || !pdbPath.ExistsFile)
                                  HandleMissingAssemblyRequest(context, pdbName, pdbSignature);
                                else
                                  FinishHandlePdbRequest(context, pdbPath, debugInfoType);
                              });
        return;
      }      
      HandleNonProcessableRequest(context);
    }

    private static bool TryExtractPdbNameAndSignature(string request, out string pdbName, out string pdbSignature)
    {
      var path = FileSystemPath.TryParse(request);
      return SymbolsCacheStructureUtil.TryExtractPdbNameAndSignature(path, out pdbName, out pdbSignature);
    }

    /// <summary>
    /// Sends status 200 and a fixed header for the debug info type but does not close the response;
    /// FinishHandlePdbRequest appends the rest of the file and closes it.
    /// </summary>
    private static void StartHandlePdbRequest(HttpListenerContext context, DebugInfoType debugInfoType)
    {
      try
      {
        var response = context.Response;
        response.StatusCode = 200;

        byte[] buffer;
        switch (debugInfoType)
        {
          case DebugInfoType.Codeview40:
            buffer = new ASCIIEncoding().GetBytes("Microsoft C/C++ MSF 7.00\r\n\u001ADS\0\0\0");
            break;
          case DebugInfoType.Codeview50:
            buffer = BroadcastUtil.IntToBytes(0x424A5342);
            break;
          default:
            throw new ArgumentOutOfRangeException("debugInfoType", debugInfoType, null);
        }
        response.OutputStream.Write(buffer, 0, buffer.Length);
      }
      catch (HttpListenerException exception)
      {
        Logger.LogMessage("Can not send HTTP response (pdb file; {0})", exception);
      }
      catch (Exception exception)
      {
        Logger.LogException(exception);
      }
    }

    private static void FinishHandlePdbRequest(HttpListenerContext context, FileSystemPath pdbPath, DebugInfoType debugInfoType)
    {
      try
      {
        var response = context.Response;

        byte[] buffer = pdbPath.ReadAllBytes();
        int headerLength;
        switch (debugInfoType)
        {
          case DebugInfoType.Codeview40:
            // The header is skipped because StartHandlePdbRequest already sent it: the Codeview40
            // prefix there is 32 ASCII characters, and the Codeview50 one is a single Int32, which
            // is 4 bytes.
            headerLength = 32;
            break;
          case DebugInfoType.Codeview50:
            headerLength = 4;
            break;
          default:
            throw new ArgumentOutOfRangeException("debugInfoType", debugInfoType, null);
        }
        // Sends the file from just past the header, so the header and body together give the whole
        // file.
        response.OutputStream.Write(buffer, headerLength, buffer.Length - headerLength);
        response.Close();
      }
      catch (HttpListenerException exception)
      {
        Logger.LogMessage("Can not send HTTP response (pdb file; {0})", exception);
        context.Response.Abort();
      }
      catch (Exception exception)
      {
        Logger.LogException(exception);
        context.Response.Abort();
      }
    }

    private static void HandleMissingAssemblyRequest(HttpListenerContext context, string pdbName, string pdbSignature)
    {
      SendNotFoundMessage(context, string.Format("Can not generate pdb because assembly with pdb name {0} and signature {1} is not found", pdbName, pdbSignature));
    }

    /// <summary>
    /// Paths that are not PDB requests still get a 404, with a message naming compressed PDBs,
    /// pointer files, reference files, the second directory structure flag or the favicon. Anything
    /// else is reported as invalid and also logged.
    /// </summary>
    private static void HandleNonProcessableRequest(HttpListenerContext context)
    {
      var request = context.Request.Url.AbsolutePath;
      var path = FileSystemPath.TryParse(request);
      if (!path.IsEmpty)
      {
        if (path.ExtensionWithDot.Equals(".pd_", StringComparison.OrdinalIgnoreCase))
        {
          SendNotFoundMessage(context, string.Format("Can't generate compressed pdb ({0})", request));
          return;
        }

        if (IsKnownRequest(PointerFile, "Can't generate pointer file", context, path, request))
          return;

        if (IsKnownRequest(ReferencesFile, "Can't generate references file", context, path, request))
          return;

        if (IsKnownRequest(SecondDirectoryStructureFlag, "Not second directory structure", context, path, request))
          return;

        if (IsKnownRequest(FaviconFile, "Can't generate favicon file", context, path, request))
          return;
      }
      SendNotFoundMessage(context, string.Format("Invalid request ({0})", request), true);
    }

    private static bool IsKnownRequest(string knownRequest, string message, HttpListenerContext context, FileSystemPath path, string request)
    {
      // Only the last path segment is compared, case-insensitively, so /a/b/FILE.PTR matches the
      // pointer file.
      if (!path.Name.Equals(knownRequest, StringComparison.OrdinalIgnoreCase))
        return false;

      SendNotFoundMessage(context, string.Format("{0} ({1})", message, request));
      return true;
    }

    /// <summary>
    /// Writes the message as the 404 body and closes the response. When error is true the message
    /// is also logged, even if sending failed.
    /// </summary>
    private static void SendNotFoundMessage(HttpListenerContext context, string message, bool error = false)
    {
      try
      {
        var response = context.Response;
        response.StatusCode = 404;
        byte[] buffer = Encoding.Default.GetBytes(message);
        response.OutputStream.Write(buffer, 0, buffer.Length);
        response.Close();
      }
      catch (HttpListenerException exception)
      {
        Logger.LogMessage("Can not send HTTP response (404; {0})", exception);
      }
      catch (InvalidOperationException exception)
      {
        Logger.LogException(exception);
        context.Response.Abort();
      }
      if (error)
      {
        Logger.LogMessage(message);
      }
    }

    public void Dispose()
    {
      Dispose(true);
    }

    /// <summary>
    /// A second call does nothing. The listener is stopped only while running, because a failed
    /// start leaves it null.
    /// </summary>
    private void Dispose(bool disposing)
    {
      if (myDisposed)
        return;

      if (disposing)
      {
        if (myRunning)
        {
          myRunning = false;
          myListener.Stop();
        }

        if (myThread != null)
        {
          myThread.Abort();
          myThread = null;
        }
      }

      myDisposed = true;
    }
  }
}
