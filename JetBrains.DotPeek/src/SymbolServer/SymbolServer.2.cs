/*
 * Runs an HTTP listener for symbol requests and writes PDB responses and 404 replies. The
 * constructor starts the listener on the port's address, sets myRunning, starts a thread on
 * Listen, and ties ListenerStop to the lifetime so the listener stops when the lifetime ends. A
 * PDB response is sent in two calls on the same context: StartHandlePdbRequest writes a fixed
 * prefix and leaves the response open, and FinishHandlePdbRequest writes the file minus that
 * prefix and closes it. Requests that cannot be served get a 404 text reply through
 * SendNotFoundMessage.
 */
using System;
using System.Net;
using System.Text;
using System.Threading;
using JetBrains.Annotations;
using JetBrains.Application.Threading.Tasks;
using JetBrains.Application.UI.License;
using JetBrains.Diagnostics;
using JetBrains.Lifetimes;
using JetBrains.Metadata.Debug.Pdb;
using JetBrains.Metadata.Utils.PE.Directories;
using JetBrains.ReSharper.Feature.Services.ExternalSources.CSharp.SymbolServer;
using JetBrains.Symbols.SymbolsCache;
using JetBrains.Util;

namespace JetBrains.DotPeek.SymbolServer
{
  public partial class SymbolServer
  {
    [NotNull] private readonly Lifetime myLifetime;
    [NotNull] private readonly ILogger myLogger;
    [NotNull] private readonly PdbManager myPdbManager;
    [NotNull] private readonly ITaskHost myTaskHost;

    /// <summary>
    /// Set true only after the listener has started, and cleared by ListenerStop on a failed start
    /// or on lifetime termination.
    /// </summary>
    private bool myRunning;

    public static bool IsAvailable()
    {
      return HttpListener.IsSupported;
    }

    public SymbolServer(Lifetime lifetime, ILogger logger, ushort port, [NotNull] PdbManager pdbManager, [NotNull] ITaskHost taskHost)
    {
      myLifetime = lifetime;
      myLogger = logger;
      myPdbManager = pdbManager ?? throw new ArgumentNullException(nameof(pdbManager));
      myTaskHost = taskHost ?? throw new ArgumentNullException(nameof(taskHost));

      // When HttpListener is unsupported the constructor returns before creating a listener or
      // registering the termination handler, so myListener stays null and myRunning stays false.
      if (!IsAvailable())
      {
        myLogger.Verbose("HttpListener is not supported");
        MessageBox.ShowError("Cannot start symbol server.\n\nHttpListener is not supported by your operation system. Sorry!", "Symbol Server");
        return;
      }

      try
      {
        myListener = new HttpListener();
        myListener.Prefixes.Add(SymbolServerUtils.GetAddress(port));
        myListener.Start();
        myLogger.Verbose("HttpListener started, port {0}", port);

        myRunning = true;
        var listenerThread = new Thread(Listen);
        listenerThread.Start();
      }
      catch (HttpListenerException e)
      {
        MessageBox.ShowError("Cannot start symbol server.\n\n" + e.Message, "Symbol Server");
        // ListenerStop stops the listener only if it is listening and clears myRunning; myListener
        // is then nulled so later stop calls skip it.
        ListenerStop(e.Message);
        myListener = null;
      }
      catch (Exception e)
      {
        myLogger.LogException(LoggingLevel.ERROR, e, "Cannot start symbol server.");
        ListenerStop(e.Message);
        myListener = null;
      }

      // This is registered even after a failed start; ListenerStop tolerates a null listener, so
      // termination then only logs and clears myRunning.
      myLifetime.OnTermination(() => ListenerStop("Termination"));
    }

    private void ListenerStop([NotNull]string message)
    {
      myLogger.Verbose(message);

      // Stop is skipped for a null listener or one that is not listening, so a second call is
      // harmless.
      if (myListener != null && myListener.IsListening)
      {
        myListener.Stop();
        myLogger.Verbose("HttpListener stopped");
      }

      myRunning = false;
    }

    private static bool TryExtractPdbNameAndSignature(string request, out PdbNameAndSignature pdb)
    {
      // Parses the request text as a file path and hands it to the symbols cache utility, which
      // fills pdb and reports whether it succeeded.
      return SymbolsCacheStructureUtil.TryExtractPdbNameAndSignature(FileSystemPath.TryParse(request), out pdb);
    }

    private void StartHandlePdbRequest(HttpListenerContext context, DebugInfoType debugInfoType)
    {
      myLogger.Verbose("StartHandlePdbRequest");

      try
      {
        var response = context.Response;
        // The status and prefix are written without closing the response, so
        // FinishHandlePdbRequest can append the rest on the same context; a failure here is only
        // logged and the response is left open.
        response.StatusCode = 200;

        byte[] output;
        switch (debugInfoType)
        {
          case DebugInfoType.CodeView:
            // Both parts are ASCII, 26 plus 6 characters, giving the 32 bytes that
            // FinishHandlePdbRequest skips for CodeView.
            output = new ASCIIEncoding().GetBytes("Microsoft C/C++ MSF 7.00\r\n" +
                                                  "\u001ADS\0\0\0");
            break;
          case DebugInfoType.PdbStream:
            output = BroadcastUtil.IntToBytes(0x424A5342);
            break;
          default:
            throw new ArgumentOutOfRangeException(nameof(debugInfoType), debugInfoType, null);
        }

        response.OutputStream.Write(output, 0, output.Length);
      }
      catch (HttpListenerException e)
      {
        myLogger.Verbose("Unable to send HTTP response (pdb file; {0})", e);
      }
      catch (Exception exc)
      {
        myLogger.LogException(exc);
      }
    }

    private void FinishHandlePdbRequest(HttpListenerContext context, [NotNull]FileSystemPath pdbPath, DebugInfoType debugInfoType)
    {
      myLogger.Verbose("FinishHandlePdbRequest");

      try
      {
        var response = context.Response;
        // The whole file is read into memory before anything is written.
        var bytes = pdbPath.ReadAllBytes();

        int count;
        // The skip equals the prefix already sent: 32 bytes for CodeView and 4, the width of the
        // int written, for PdbStream. The client gets the prefix followed by bytes from offset
        // count on, which equals the file only if the file begins with those same bytes.
        switch (debugInfoType)
        {
          case DebugInfoType.CodeView:
            count = 0x20;
            break;
          case DebugInfoType.PdbStream:
            count = 0x4;
            break;
          default:
            throw new ArgumentOutOfRangeException(nameof(debugInfoType), debugInfoType, null);
        }
        response.OutputStream.Write(bytes, count, bytes.Length - count);
        response.Close();
      }
      catch (HttpListenerException e)
      {
        myLogger.Verbose("Unable to send HTTP response (pdb file; {0})", e);
        // Unlike the start step, a failure here aborts the response so the connection is not left
        // open.
        context.Response.Abort();
      }
      catch (Exception exc)
      {
        myLogger.LogException(exc);
        context.Response.Abort();
      }
    }

    private void HandleMissingAssemblyRequest([NotNull]HttpListenerContext context, [NotNull]PdbNameAndSignature pdb)
    {
      SendNotFoundMessage(context, "Unable to generate pdb because assembly with pdb name " + pdb.Name +
                                   " and signature " + pdb.Signature + " is not found");
    }

    private void HandleNonProcessableRequest([NotNull]HttpListenerContext context)
    {
      // Only the URL's absolute path is inspected; any query string is ignored.
      var enaClientRequest = context.Request.Url.AbsolutePath;
      var path = FileSystemPath.TryParse(enaClientRequest);

      // An empty or unparsable path skips the name checks and falls through to the error reply.
      if (!path.IsEmpty)
      {
        // Compressed '.pd_' requests are matched by extension, before the exact file-name checks.
        if (path.ExtensionWithDot.Equals(".pd_", StringComparison.OrdinalIgnoreCase))
        {
          SendNotFoundMessage(context, "Can't generate compressed pdb (" + enaClientRequest + ")");
          return;
        }

        // Checked in order; the first name match sends its own 404 and ends handling. For example,
        // '/x/file.ptr' has Name 'file.ptr' and gets 'Can't generate pointer file (/x/file.ptr)'.
        if (IsKnownRequest(PointerFile, "Can't generate pointer file", context, path, enaClientRequest)) return;
        if (IsKnownRequest(ReferencesFile, "Can't generate references file", context, path, enaClientRequest)) return;
        if (IsKnownRequest(SecondDirectoryStructureFlag, "Not second directory structure", context, path, enaClientRequest)) return;
        if (IsKnownRequest(FaviconFile, "Can't generate favicon file", context, path, enaClientRequest)) return;
      }

      SendNotFoundMessage(context, "Invalid request (" + enaClientRequest + ")", true);
    }

    /// <summary>
    /// Compares only the last path segment with knownRequest, ignoring case; on a match it sends
    /// the 404 and returns true so the caller stops.
    /// </summary>
    private bool IsKnownRequest(string knownRequest, string message, HttpListenerContext context, FileSystemPath path, string request)
    {
      if (!path.Name.Equals(knownRequest, StringComparison.OrdinalIgnoreCase))
        return false;

      SendNotFoundMessage(context, message + " (" + request + ")");
      return true;
    }

    /// <summary>
    /// Only HttpListenerException is caught, so other failures reach the caller. The message is
    /// logged whether or not the send worked, prefixed with 'Error: ' when error is set.
    /// </summary>
    private void SendNotFoundMessage([NotNull]HttpListenerContext context, [NotNull]string message, bool error = false)
    {
      try
      {
        var response = context.Response;
        response.StatusCode = 404; // Not found.
        var bytes = Encoding.Default.GetBytes(message);
        response.OutputStream.Write(bytes, 0, bytes.Length);
        response.Close();
      }
      catch (HttpListenerException e)
      {
        myLogger.Verbose("Unable to send HTTP response (404; {0})", e);
      }

      myLogger.Verbose(error ? "Error: " + message : message);
    }

    /// <summary>
    /// File names that clients request and this server answers with 404 instead of generating them.
    /// </summary>
    private const string SecondDirectoryStructureFlag = "index2.txt";
    private const string PointerFile = "file.ptr";
    private const string ReferencesFile = "refs.ptr";
    private const string FaviconFile = "favicon.ico";
    /// <summary>
    /// Null when HttpListener is unsupported or starting it failed.
    /// </summary>
    [CanBeNull] private readonly HttpListener myListener;
  }
}
