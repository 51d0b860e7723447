/*
 * Fixes the external-sources navigation mode to DISASSEMBLER for the whole shell. Both overloads
 * of GetNavigationMode return that value directly. They do not consult the settings store or
 * threading handed to the base constructor.
 */
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.DataContext;
using JetBrains.Application.Settings;
using JetBrains.Application.Threading;
using JetBrains.DataFlow;
using JetBrains.Threading;
using JetBrains.ReSharper.Feature.Services.ExternalSource;
using JetBrains.ReSharper.Feature.Services.ExternalSources;

namespace JetBrains.DotPeek.ReSharper
{
  [ShellComponent(JetBrains.Application.Parts.Instantiation.ContainerAsyncPrimaryThread)]
  public class DotPeekNavigationModeProvider : NavigationModeProvider
  {
    public DotPeekNavigationModeProvider(
      Lifetime lifetime,
      [NotNull] ISettingsStore settingsStore,
      [NotNull] IThreading threading)
      : base(lifetime, settingsStore, threading)
    {
    }

    public override ExternalSourcesNavigationMode GetNavigationMode()
    {
      return ExternalSourcesNavigationMode.DISASSEMBLER;
    }

    /// <summary>
    /// The context is not read, so any context, even an empty one, gives the same result.
    /// </summary>
    public override ExternalSourcesNavigationMode GetNavigationMode(IDataContext context)
    {
      return ExternalSourcesNavigationMode.DISASSEMBLER;
    }

  }
}
