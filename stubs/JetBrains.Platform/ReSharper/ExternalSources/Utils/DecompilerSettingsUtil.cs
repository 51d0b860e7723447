// Stand-in for the platform's access to the decompiler settings.
using JetBrains.Annotations;
using JetBrains.Application.Settings;
using JetBrains.DataFlow;
using JetBrains.ReSharper.ExternalSources.MetadataViewer;
using JetBrains.Threading;
using JetBrains.Util.Concurrency;

namespace JetBrains.ReSharper.ExternalSources.Utils
{
  public static class DecompilerSettingsUtil
  {
    /// <summary>The "show compiler-generated code" setting, live for the lifetime.</summary>
    [NotNull]
    public static IProperty<bool> GetShowCompilerGeneratedCodeProperty([NotNull] Lifetime lifetime, [NotNull] ISettingsStore settingsStore)
      => settingsStore.BindToContextLive(lifetime, ContextRange.ApplicationWide).GetValueProperty(lifetime, (DecompilerSettings s) => s.ShowCompilerGeneratedCode);

    /// <summary>The same live setting, made when first asked for.</summary>
    [NotNull]
    public static LocalLazy<IProperty<bool>, Params> GetShowCompilerGeneratedCodeProperty([NotNull] Lifetime lifetime, [NotNull] ISettingsStore settingsStore, [NotNull] IThreading threading)
      => new LocalLazy<IProperty<bool>, Params>(p => GetShowCompilerGeneratedCodeProperty(p.Lifetime, p.SettingsStore), new Params(lifetime, settingsStore));

    /// <summary>The setting's value now.</summary>
    public static bool GetShowCompilerGeneratedCode([NotNull] ISettingsStore settingsStore)
      => settingsStore.BindToContextTransient(ContextRange.ApplicationWide).GetValue((DecompilerSettings s) => s.ShowCompilerGeneratedCode);

    public class Params
    {
      public Params([NotNull] Lifetime lifetime, [NotNull] ISettingsStore settingsStore)
      {
        Lifetime = lifetime;
        SettingsStore = settingsStore;
      }

      [NotNull] public Lifetime Lifetime { get; }
      [NotNull] public ISettingsStore SettingsStore { get; }
    }
  }
}
