// Stand-in for the platform's help topic ids: each id is its own name; a help id is also a type that help providers take.
namespace JetBrains.Application.Help
{
  public sealed class HelpId
  {
    private HelpId() { }

    public const string DotPeekOptions_Decompiler = nameof(DotPeekOptions_Decompiler);
    public const string DotPeek_EnvironmentOptions_TabsAndWindows = nameof(DotPeek_EnvironmentOptions_TabsAndWindows);
    public const string DotPeekOptions_Diff = nameof(DotPeekOptions_Diff);
    public const string Options_CollectData = nameof(Options_CollectData);
    public const string Keymap = nameof(Keymap);
    public const string GeneralOptionsPage = nameof(GeneralOptionsPage);
    public const string DotPeek_SymbolServer = nameof(DotPeek_SymbolServer);
    public const string IntellijDebugging = nameof(IntellijDebugging);
    public const string OptionsEnvironmentWebProxyPage = nameof(OptionsEnvironmentWebProxyPage);
    public const string TextControlOptionsEnvironmentViewerPage = nameof(TextControlOptionsEnvironmentViewerPage);
  }
}
