// Stand-in for the platform's access to the decompiler settings.
using JetBrains.Annotations;
using JetBrains.Application.Settings;
using JetBrains.DataFlow;
using JetBrains.ReSharper.ExternalSources.MetadataViewer;

namespace JetBrains.ReSharper.ExternalSources.Utils
{
  public static class DecompilerSettingsUtil
  {
    /// <summary>The "show compiler-generated code" setting, live for the lifetime.</summary>
    [NotNull]
    public static IProperty<bool> GetShowCompilerGeneratedCodeProperty([NotNull] Lifetime lifetime, [NotNull] ISettingsStore settingsStore)
      => settingsStore.BindToContextLive(lifetime, ContextRange.ApplicationWide).GetValueProperty(lifetime, (DecompilerSettings s) => s.ShowCompilerGeneratedCode);
  }
}
