// Stand-in for the platform's file log: appends each event it receives to a file.
using System.IO;
using JetBrains.Annotations;

namespace JetBrains.Util.Logging
{
  public class FileLogEventListener : ILogEventListener
  {
    private readonly FileSystemPath myFile;

    public FileLogEventListener([NotNull] FileSystemPath file)
    {
      myFile = file;
      file.Directory.CreateDirectory();
    }

    public void OnLogEvent(LogEvent logEvent)
    {
      lock (this) File.AppendAllText(myFile.FullPath, logEvent + System.Environment.NewLine);
    }
  }
}
