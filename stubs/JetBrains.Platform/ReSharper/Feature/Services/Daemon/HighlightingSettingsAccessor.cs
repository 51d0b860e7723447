// Stand-in for the platform's entries of the code-highlighting settings key, by name.
using System;
using System.Linq.Expressions;
using JetBrains.ReSharper.Psi.ControlFlow;

namespace JetBrains.ReSharper.Feature.Services.Daemon
{
  public static class HighlightingSettingsAccessor
  {
    public static readonly Expression<Func<HighlightingSettings, ValueAnalysisMode>> ValueAnalysisMode = s => s.ValueAnalysisMode;
  }
}
