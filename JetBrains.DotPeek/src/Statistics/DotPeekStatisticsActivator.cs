/*
 * Activates usage statistics for dotPeek under product code DPK. For the FUS recorder it supplies
 * built-in metadata from an embedded resource stream and a send frequency of two minutes, 120000
 * ms. Other recorders get null metadata and the base frequency.
 */
using System;
using System.IO;
using System.Reflection;
using JetBrains.Application;
using JetBrains.Application.Parts;
using JetBrains.DataFlow;
using JetBrains.UsageStatistics.FUS;

namespace JetBrains.DotPeek.Statistics
{
  [ShellComponent(Instantiation.ContainerAsyncPrimaryThread)]
  public class DotPeekStatisticsActivator : StatisticsActivator
  {
    public override bool IsActive => true;

    public override string ProductCode => "DPK";

    public override Stream GetBuiltInMetadataStream(Lifetime lifetime, string recorderId)
    {
      if (recorderId != "FUS")
        return null;
      // The stream is returned open; its disposal is registered on the caller's lifetime, so the
      // lifetime owns it.
      var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("JetBrains.DotPeek.Src.Statistics.DPK.json");
      lifetime.AddDispose((IDisposable)stream);
      return stream;
    }

    public override long? GetOverridenSendFrequencyMs(string recorderId)
    {
      return recorderId != "FUS" ? base.GetOverridenSendFrequencyMs(recorderId) : new long?((long)TimeSpan.FromMinutes(2.0).TotalMilliseconds);
    }
  }
}
