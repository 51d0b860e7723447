// Stand-in for the platform's source of translator options: it binds the decompiler settings and tells when the options change.
using JetBrains.Annotations;
using JetBrains.Application.Settings;
using JetBrains.Application.Threading;
using JetBrains.DataFlow;
using JetBrains.Threading;
using JetBrains.ReSharper.Feature.Services.ExternalSources.MetadataTranslator;

namespace JetBrains.ReSharper.ExternalSources.MetadataViewer
{
  public abstract class TranslatorOptions
  {
    protected readonly IContextBoundSettingsStoreLive myContextBoundSettings;

    protected TranslatorOptions([NotNull] Lifetime lifetime, [NotNull] ISettingsStore settingsStore, [NotNull] IThreading threading)
    {
      myContextBoundSettings = settingsStore.BindToContextLive(lifetime, ContextRange.ApplicationWide);
      DecompileProtectedAssemblies = myContextBoundSettings.GetValueProperty(lifetime, (DecompilerSettings x) => x.DecompileProtectedAssemblies);
      DecompileProtectedAssemblies.Change.Advise_NoAcknowledgement(lifetime, FireOptionsChanged);
    }

    [NotNull] protected IProperty<bool> DecompileProtectedAssemblies { get; }

    /// <summary>Fires when a setting that shapes the options changes.</summary>
    [NotNull] public ISimpleSignal OptionsChanged { get; } = new SimpleSignal("TranslatorOptions.OptionsChanged");

    protected void FireOptionsChanged() => OptionsChanged.Fire();

    public abstract bool GetDecompileMethodBodiesValue([NotNull] IContextBoundSettingsStore settings);

    [NotNull] public abstract MetadataTranslatorOptions GetOptions();
  }
}
