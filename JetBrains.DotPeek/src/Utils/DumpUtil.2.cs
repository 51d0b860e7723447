/*
 * Writes text through the caller's writer into a new temporary .txt file, then opens that file
 * with its default handler.
 */
using System;
using System.Diagnostics;
using JetBrains.Util;

namespace JetBrains.DotPeek.Utils
{
  public static class DumpUtil
  {
    public static void DumpToNotepad(Action<System.IO.StreamWriter> writer)
    {
      var txtTempFile = FileSystemDefinition.CreateTemporaryFile(null, ".txt");
      txtTempFile.WriteTextStream(writer);
      var process = System.Diagnostics.Process.Start(txtTempFile.FullPath);
      if (process != null)
      {
        process.EnableRaisingEvents = true;
        // Deletes the temp file once the started process exits. When Start returns null, nothing
        // is tracked and the file remains.
        process.Exited += (sender, args) => txtTempFile.DeleteFile();
      }
    }
  }
}
