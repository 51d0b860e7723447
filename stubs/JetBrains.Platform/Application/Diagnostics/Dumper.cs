// Stand-in for the platform's dumper: the text is written into a new temporary .txt file, which the shell opens.
using System;
using System.Diagnostics;
using System.IO;
using JetBrains.Annotations;
using JetBrains.Util;

namespace JetBrains.Application.Diagnostics
{
  public static class Dumper
  {
    public static void DumpToNotepad([NotNull] Action<StreamWriter> write)
    {
      var file = FileSystemDefinition.CreateTemporaryFile(null, ".txt", "");
      file.WriteTextStream(write);
      Process.Start(file.FullPath);
    }
  }
}
