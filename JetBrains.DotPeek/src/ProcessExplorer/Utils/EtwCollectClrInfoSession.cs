/*
 * Accumulates managed-runtime records for an ETW session whose start logic belongs to subclasses.
 * Subclasses add records as they arrive through AddRecord, and readers take locked snapshots
 * through GetRecords.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.DotPeek.ProcessExplorer.ETW;
using JetBrains.Util;

namespace JetBrains.DotPeek.ProcessExplorer.Utils
{
  /// <summary>
  /// Session for collecting managed runtime info.
  /// </summary>
  public abstract class EtwCollectClrInfoSession : EtwSessionBase
  {
    /// <summary>
    /// Guards myEtwRecords, which stays null until the first record is added.
    /// </summary>
    private readonly object myLock = new object();
    private List<IEtwClrRecord> myEtwRecords;

    protected EtwCollectClrInfoSession()
    {
    }

    public abstract bool Start();

    /// <summary>
    /// Returns a copy made under the lock, so callers can iterate it while records keep arriving.
    /// Before any record is added it returns a shared empty list.
    /// </summary>
    [NotNull]
    public IList<IEtwClrRecord> GetRecords()
    {
      lock (myLock)
      {
        return myEtwRecords != null
          ? new List<IEtwClrRecord>(myEtwRecords)
          : EmptyList<IEtwClrRecord>.InstanceList;
      }
    }

    protected void AddRecord(IEtwClrRecord record)
    {
      lock (myLock)
      {
        if (myEtwRecords == null)
          myEtwRecords = new List<IEtwClrRecord>();
        myEtwRecords.Add(record);
      }
    }
  }
}
