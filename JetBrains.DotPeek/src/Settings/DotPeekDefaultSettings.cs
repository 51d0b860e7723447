/*
 * Supplies built-in default values for several settings groups. Each nested class registers one
 * named defaults layer for the settings key given in its DefaultSettings attribute. The settings
 * framework builds each class with a schema and a logger, which go straight to
 * HaveDefaultSettings. It later calls InitDefaultSettings to write the values into the given mount
 * point.
 */
using JetBrains.Application.BuildScript.Application.Zones;
using JetBrains.Application.Settings;
using JetBrains.Application.Settings.Implementation;
using JetBrains.Application.UI.Utils;
using JetBrains.ReSharper.ExternalSources.MetadataViewer;
using JetBrains.ReSharper.Feature.Services;
using JetBrains.ReSharper.Feature.Services.Daemon;
using JetBrains.ReSharper.Feature.Services.ExternalSource;
using JetBrains.ReSharper.Psi.ControlFlow;
using JetBrains.Util;

namespace JetBrains.DotPeek.Settings
{
  public static class DotPeekDefaultSettings
  {
    [DefaultSettings(typeof(ExternalSourcesSettings))]
    public class ExternalSources : HaveDefaultSettings
    {
      public ExternalSources(ISettingsSchema schema, ILogger logger) : base(schema, logger)
      {
      }

      public override string Name
      {
        get { return "DotPeek Decompiler"; }
      }

      public override void InitDefaultSettings(ISettingsStorageMountPoint mountPoint)
      {
        SetValue(mountPoint, (DecompilerSettings s) => s.DecompilerLegalNoticeAccepted, true, null);
        SetValue(mountPoint, (ExternalSourcesSettings s) => s.NavigationMode,
          ExternalSourcesNavigationMode.MetadataThenDecompiler, null);
      }
    }

    [DefaultSettings(typeof(HighlightingSettings))]
    public class SpeedUpValueAnalysis : HaveDefaultSettings
    {
      public SpeedUpValueAnalysis(ISettingsSchema schema, ILogger logger) : base(schema, logger)
      {
      }

      public override string Name
      {
        get { return "DotPeek Speed Up Value Analysis"; }
      }

      public override void InitDefaultSettings(ISettingsStorageMountPoint mountPoint)
      {
        // Picks the key through a prebuilt accessor instead of a lambda, and stores OFF as the
        // value analysis mode.
        SetValue(mountPoint, HighlightingSettingsAccessor.ValueAnalysisMode, ValueAnalysisMode.OFF, null);
      }
    }

    [DefaultSettings(typeof(UserInterfaceSettings))]
    public class VsIcons : HaveDefaultSettings
    {
      public VsIcons(ISettingsSchema schema, ILogger logger) : base(schema, logger)
      {
      }

      public override string Name
      {
        get { return "DotPeek Uses VS Icons"; }
      }

      public override void InitDefaultSettings(ISettingsStorageMountPoint mountPoint)
      {
        // Sets UseVsIcons to true on UserInterfaceSettings, the same type named in the class
        // attribute.
        SetValue(mountPoint, (UserInterfaceSettings uis) => uis.UseVsIcons, true, null);
      }
    }
  }
}
