/*
 * Manages the shell integration that lets Explorer open assemblies with the product. Enabling
 * writes the per-user application record and runs each injected registry installer, and disabling
 * removes them. On construction it re-applies the integration when the recorded version differs
 * from the running one.
 */
using System.Collections.Generic;
using JetBrains.Application;
using JetBrains.Application.Env;
using JetBrains.DotPeek.Utils;
using JetBrains.Util;
using JetBrains.Util.Logging;

namespace JetBrains.DotPeek.ExplorerIntegration
{
  [EnvironmentComponent(Sharing.Product)]
  public class ExplorerIntegration
  {
    private readonly IEnumerable<RegistryKeyInstallerBase> myInstallers;
    private readonly RegistryApplicationRecordManager myApplicationRecordManager;

    public ExplorerIntegration(IEnumerable<RegistryKeyInstallerBase> installers, RegistryApplicationRecordManager applicationRecordManager)
    {
      myInstallers = installers;
      myApplicationRecordManager = applicationRecordManager;

      Upgrade();
    }

    /// <summary>
    /// False when the executable runs from a UNC path or comes from an MSI installation; Upgrade
    /// does nothing in those cases.
    /// </summary>
    public bool IsAvailable
    {
      get
      {
        FileSystemPath exePath = DotPeekProductUtil.GetDotPeekExe();
        if (exePath.IsUnc)
          return false;

        if (DotPeekProductUtil.IsThisDotPeekMsiInstalled())
          return false;

        return true;
      }
    }

    public bool Enabled
    {
      get { return myApplicationRecordManager.GetRecord() != null; }
      set { SetEnabled(value); }
    }

    private void SetEnabled(bool enabled)
    {
      if (enabled)
      {
        myApplicationRecordManager.CreateOrUpdateRecord();
        // Each installer call runs under Logger.CatchSilent, so one failing installer does not
        // keep the others from running.
        myInstallers.ForEach(installer => Logger.CatchSilent(installer.Install));
      }
      else
      {
        myApplicationRecordManager.RemoveRecord();
        myInstallers.ForEach(installer => Logger.CatchSilent(installer.Remove));
      }
    }

    private void Upgrade()
    {
      if (!IsAvailable)
        return;

      ApplicationRecord applicationRecord = myApplicationRecordManager.GetRecord();

      if (applicationRecord == null || applicationRecord.ApplicationVersion == DotPeekProductUtil.GetDotPeekVersion())
        return;

      // Upgrade integration
      SetEnabled(Enabled);
    }
  }
}
