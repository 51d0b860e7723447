// Stand-in for the platform's decompiler settings key.
using JetBrains.Application.Settings;
using JetBrains.ReSharper.Psi.Format;

namespace JetBrains.ReSharper.ExternalSources.MetadataViewer
{
  [SettingsKey(null, "Decompiler settings")]
  public class DecompilerSettings
  {
    [SettingsEntry(false, "Legal notice of the decompiler accepted")] public bool DecompilerLegalNoticeAccepted;
    [SettingsEntry(true, "Show XML documentation")] public bool ShowXmlDoc;
    [SettingsEntry(false, "Show compiler-generated code")] public bool ShowCompilerGeneratedCode;
    [SettingsEntry(false, "Show metadata token values")] public bool ShowMetadataTokenValues;
    [SettingsEntry(false, "Show IL code in comments")] public bool ShowIlCodeInComments;
    [SettingsEntry(false, "Reorder members")] public bool ReorderMembers;
    [SettingsEntry(false, "Decompile very long methods")] public bool DecompileLongMethods;
    [SettingsEntry(false, "Decompile protected assemblies")] public bool DecompileProtectedAssemblies;
    [SettingsEntry(IndentStyle.Spaces, "Indent style")] public IndentStyle IndentStyle;
    [SettingsEntry(4, "Indent size")] public int IndentSize;
    [SettingsEntry(true, "Place open brace on a new line")] public bool PlaceOpenBraceOnNewLine;
    [SettingsEntry(true, "Use expression-bodied members")] public bool UseExpressionBodiedMembers;
    [SettingsEntry(true, "Use conditional operators")] public bool UseConditionalOperators;
    [SettingsEntry(true, "Use null-conditional operators")] public bool UseNullConditionalOperators;
    [SettingsEntry(true, "Use null-coalescing operators")] public bool UseNullCoalescingOperators;
    [SettingsEntry(true, "Use 'with' expressions")] public bool UseWithExpressions;
  }
}
