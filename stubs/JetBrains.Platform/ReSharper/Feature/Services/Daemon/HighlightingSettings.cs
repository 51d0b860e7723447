// Stand-in for the platform's settings key of code highlighting.
using JetBrains.Application.Settings;
using JetBrains.ReSharper.Psi.ControlFlow;

namespace JetBrains.ReSharper.Feature.Services.Daemon
{
  [SettingsKey(null, "Code highlighting")]
  public class HighlightingSettings
  {
    [SettingsEntry(true, "Colour identifiers")] public bool IdentifierHighlightingEnabled;
    [SettingsEntry(ValueAnalysisMode.OPTIMISTIC, "Value analysis")] public ValueAnalysisMode ValueAnalysisMode;
  }
}
