/*
 * Writes text through the caller's writer into a new temporary .txt file and opens it with the
 * shell. If a process is returned, deletion of the file is hooked to its Exited event.
 */
#region

using System;
using System.Diagnostics;
using System.IO;
using JetBrains.Util;

#endregion

namespace JetBrains.DotPeek.Utils
{
  public static class DumpUtil
  {
    public static void DumpToNotepad(Action<StreamWriter> writer)
    {
      var txtTempFile = FileSystemDefinition.CreateTemporaryFile(null , ".txt", "");
      txtTempFile.WriteTextStream(writer);
      var process = Process.Start(txtTempFile.FullPath);
      if (process != null)
      {
        process.EnableRaisingEvents = true;
        process.Exited += (o, args) => txtTempFile.DeleteFile();
      }
    }
  }
}
