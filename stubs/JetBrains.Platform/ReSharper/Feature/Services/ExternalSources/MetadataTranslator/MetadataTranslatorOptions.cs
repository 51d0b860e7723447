// Stand-in for the platform's options of translating metadata to C# text: what is shown and which constructs are used.
using JetBrains.Metadata.Utils.CodeTextWriter;

namespace JetBrains.ReSharper.Feature.Services.ExternalSources.MetadataTranslator
{
  public class MetadataTranslatorOptions
  {
    public MetadataTranslatorOptions() : this(new FormatterOptions(false, 4)) { }

    public MetadataTranslatorOptions(FormatterOptions formatterOptions) { FormatterOptions = formatterOptions; }

    public FormatterOptions FormatterOptions { get; }

    public bool ShowNonVisibleMembers { get; set; }
    public bool ShowCompilerGeneratedCode { get; set; }
    public bool ShowMetadataTokenValues { get; set; }
    public bool ShowIlCodeInComments { get; set; }
    public bool ShowXmlDoc { get; set; }
    public bool ReorderMembers { get; set; }
    public bool DecompileMethodBodies { get; set; }
    public bool DecompileLongMethods { get; set; }
    public bool DecompileProtectedAssemblies { get; set; }
    public bool InspectMethods { get; set; }
    public bool ReplaceInvalidCharactersInIdentifiers { get; set; }
    public bool UseExpressionBodiedMembers { get; set; }
    public bool UseConditionalOperators { get; set; }
    public bool UseNullConditionalOperators { get; set; }
    public bool UseNullCoalescingOperators { get; set; }
    public bool UseWithExpressions { get; set; }
    public bool UseUserDefinedOperators { get; set; }
    public bool UseForeach { get; set; }
    public bool UseSwitch { get; set; }
    public bool UseUsing { get; set; }
    public bool UseLock { get; set; }
    public bool UseNameof { get; set; }
    public bool UsePlusInsteadOfStringConcat { get; set; }
    public bool ShowDescriptiveHeader { get; set; }
    public bool ShowAssemblyInfoInHeader { get; set; }
    public bool DescribeTypeLocation { get; set; }
    public bool AddPartialModifier { get; set; }
    public bool ContainsUnsafeCode { get; set; }
  }
}
