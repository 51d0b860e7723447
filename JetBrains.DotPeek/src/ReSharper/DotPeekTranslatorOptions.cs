using JetBrains.Application.Settings;
using JetBrains.DataFlow;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.ExternalSources.MetadataViewer;

namespace JetBrains.DotPeek.ReSharper
{
  [SolutionComponent]
  public class DotPeekTranslatorOptions : TranslatorOptions
  {
    private readonly IContextBoundSettingsStoreLive myContextBoundSettings;

    public DotPeekTranslatorOptions(Lifetime lifetime, ISettingsStore settingsStore)
    {
      // The live binding follows the given lifetime, so it is released when the component's
      // lifetime ends.
      myContextBoundSettings = settingsStore.BindToContextLive(lifetime, ContextRange.ApplicationWide);
    }

    public override bool GetDecompileMethodBodiesValue(IContextBoundSettingsStoreLive contextBoundSettings) => true;
    
    public override JetBrains.ReSharper.Feature.Services.ExternalSources.MetadataTranslator.MetadataTranslatorOptions GetOptions()
    {
      return new JetBrains.ReSharper.Feature.Services.ExternalSources.MetadataTranslator.MetadataTranslatorOptions()
      {
        ShowNonVisibleMembers = true,
        ShowCompilerGeneratedCode = myContextBoundSettings.GetValue((DecompilerSettings key) => key.ShowCompilerGeneratedCode),
        ShowMetadataTokenValues = myContextBoundSettings.GetValue((DecompilerSettings key) => key.ShowMetadataTokenValues),
        ShowIlCodeInComments = myContextBoundSettings.GetValue((DecompilerSettings key) => key.ShowIlCodeInComments),
        ShowXmlDoc = myContextBoundSettings.GetValue((DecompilerSettings key) => key.ShowXmlDoc),
        ReorderMembers = myContextBoundSettings.GetValue((DecompilerSettings key) => key.ReorderMembers),
        DecompileMethodBodies = GetDecompileMethodBodiesValue(myContextBoundSettings),
        DescribeTypeLocation = true,
        AddPartialModifier = false,
        ContainsUnsafeCode = false
      };
    }
  }
}
