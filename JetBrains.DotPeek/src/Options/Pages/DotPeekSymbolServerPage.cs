using System.Collections.Generic;
using System.Linq;
using JetBrains.Application.Settings;
using JetBrains.Application.UI.Commands;
using JetBrains.Application.UI.Components;
using JetBrains.Application.UI.Help;
using JetBrains.Application.UI.Options;
using JetBrains.Application.UI.Options.OptionsDialog;
using JetBrains.Application.UI.Options.OptionsDialog.SimpleOptions;
using JetBrains.Application.UI.Options.OptionsDialog.SimpleOptions.ViewModel;
using JetBrains.DataFlow;
using JetBrains.DataStructures;
using JetBrains.DotPeek.Options;
using JetBrains.DotPeek.Options.Pages.ViewModel;
using JetBrains.DotPeek.SymbolServer;
using JetBrains.ReSharper.Feature.Services.ExternalSources.CSharp.SymbolServer;
using JetBrains.ReSharper.ExternalSources.MetadataViewer;
using JetBrains.ReSharper.ExternalSources.Pdb;
using JetBrains.ReSharper.Feature.Services.ExternalSources.Pdb;
using JetBrains.UI.RichText;

namespace JetBrains.DotPeek.Options.Pages
{
  [DotPeekOptionsPage(PID, "Symbol Server", null, Sequence = 2.0,
    HelpKeyword = "Reference__Options_Symbol_Server")]
  public class DotPeekSymbolServerPage : CustomSimpleOptionsPage
  {
    private readonly Clipboard myClipboard;
    private const string PID = "SymbolServer";
    private readonly IProperty<ushort> myPortProperty;
    private readonly IProperty<string> mySymbolServerAddressProperty;

    private readonly HelpSystem myHelpSystem;

    private readonly SymbolServerPortViewModel mySymbolServerPortViewModel;
    private readonly SymbolServerAddressViewModel mySymbolServerAddressViewModel;
    private readonly SymbolServerTutorialLinkViewModel mySymbolServerTutorialLinkViewModel;


    public DotPeekSymbolServerPage(Lifetime lifetime,
      OptionsSettingsSmartContext optionsSettingsSmartContext, Clipboard clipboard,
      HelpSystem helpSystem)
      : base(lifetime, optionsSettingsSmartContext)
    {
      myClipboard = clipboard;
      myHelpSystem = helpSystem;

      // Live property over SymbolServerSettings.Port for the page lifetime; the text handler below
      // writes to it and the address handler listens to it.
      myPortProperty = OptionsSettingsSmartContext.GetValueProperty<SymbolServerSettings, ushort>(myLifetime, settings => settings.Port);

      // The text box edits this separate string seeded from the stored port, so partial or invalid
      // text can be typed without reaching the setting.
      var portProperty = new Property<string>(myLifetime, "PortString", myPortProperty.Value.ToString());
      // Seeded from the port at construction; the handler on myPortProperty keeps it current
      // afterwards.
      mySymbolServerAddressProperty = new Property<string>(myLifetime, "SymbolServerAddress", SymbolServerUtils.GetAddress(myPortProperty.Value));

      // Text reaches the setting only when it parses as an int within 0..65535, e.g. "8080" stores
      // 8080, while "70000" or "abc" return early and the stored port keeps its previous value
      // without the text being reset.
      portProperty.Change.Advise_HasNew(myLifetime, args =>
      {
        int result;
        if (!int.TryParse(args.New, out result)) return;
        if (result < 0 || result > 65535) return;
        myPortProperty.Value = (ushort)result;
      });

      // Runs for every port change, including those made by the text handler above, so the shown
      // address follows typing once the text is valid.
      myPortProperty.Change.Advise_HasNew(myLifetime, args =>
      {
        mySymbolServerAddressProperty.Value = SymbolServerUtils.GetAddress(args.New);
      });

      // Each point pairs a SymbolServerAssemblyFilter value with its label; the underscore marks
      // the WPF access key.
      AddRadioOption((SymbolServerSettings settings) => settings.AssemblyFilter,
        "Generate symbol files (.pdb) for:", null,
        new RadioOptionPoint(SymbolServerAssemblyFilter.AllAssemblies, "_All assemblies"),
        new RadioOptionPoint(SymbolServerAssemblyFilter.NonFramework, "All except .NET _Framework assemblies"),
        new RadioOptionPoint(SymbolServerAssemblyFilter.NonGac, "All except _GAC assemblies"),
        new RadioOptionPoint(SymbolServerAssemblyFilter.NonNugetCache,
          "All except _NuGet packages cache assemblies"),
        new RadioOptionPoint(SymbolServerAssemblyFilter.AssemblyExplorer,
          "Assemblies opened in the Assembly _Explorer"));

      mySymbolServerPortViewModel = new SymbolServerPortViewModel(portProperty, "Port:");
      AddCustomOption(mySymbolServerPortViewModel);

      AddText("To add dotPeek symbol server to Visual Studio symbol locations,",
              "specify the following address in the Visual Studio options",
              "(Tools | Options | Debugging | Symbols | Symbol file locations):");

      // The copy action rebuilds the address from myPortProperty at click time rather than reading
      // the displayed address property.
      mySymbolServerAddressViewModel = new SymbolServerAddressViewModel(
        mySymbolServerAddressProperty, "copy to clipboard",
        () => myClipboard.SetText(SymbolServerUtils.GetAddress(myPortProperty.Value)));

      AddCustomOption(mySymbolServerAddressViewModel);

      // Clicking the link text opens the help topic passed to ShowHelp.
      mySymbolServerTutorialLinkViewModel = new SymbolServerTutorialLinkViewModel(
        "For more information about dotPeek Symbol Server see ", "tutorial",
        () => myHelpSystem.ShowHelp("Using_product_as_a_Symbol_Server"));
      AddCustomOption(mySymbolServerTutorialLinkViewModel);

      FinishPage();
    }

    /// <summary>
    /// Adds the texts of the three custom rows to the base keywords so dialog search can match
    /// them; the port string and address are read when this is called, so they reflect the current
    /// port.
    /// </summary>
    public override OptionsPageKeywords GetKeywords()
    {
      var result = base.GetKeywords().Keywords.ToList();

      result.Add(new OptionsPageKeyword(mySymbolServerPortViewModel.PortText));
      result.Add(new OptionsPageKeyword(mySymbolServerPortViewModel.PortString.Value));
      result.Add(new OptionsPageKeyword(mySymbolServerAddressViewModel.SymbolServerAddress.Value));
      result.Add(new OptionsPageKeyword(mySymbolServerAddressViewModel.CopyLinkText));
      result.Add(new OptionsPageKeyword(mySymbolServerTutorialLinkViewModel.HintText));
      result.Add(new OptionsPageKeyword(mySymbolServerTutorialLinkViewModel.TutorialLinkText));

      return new OptionsPageKeywords(result);

    }

    /// <summary>
    /// Extra tag words under which the page can be found.
    /// </summary>
    public override IEnumerable<string> GetTagKeywordsForPage()
    {
      yield return "Debugger";
      yield return "*.pdb";
      yield return "Assembly filter";
    }
  }

  [DotPeekOptionsPage(PID, "Decompiler", null, Sequence = 1.0,
    HelpKeyword = "Reference__Options_Decompiler")]

  public class DotPeekDecompilerPage : SimpleOptionsPage
  {

    private const string PID = "Decompiler";

    public DotPeekDecompilerPage(Lifetime lifetime,
      OptionsSettingsSmartContext optionsSettingsSmartContext,
      IPdbAdvancedOptionsDialogExecutor advancedOptionsDialogExecutor)
      : base(lifetime, optionsSettingsSmartContext)
    {
      AddBoolOption((PdbNavigationSettings settings) => settings.UseSymbolFiles,
        "Use sources from _symbol files when available", null);

      // Kept so it can be indented under the symbol files option and enabled only while
      // UseSymbolFiles is true; the o => o converter passes the bool through unchanged.
      var download = AddBoolOption((PdbNavigationSettings settings) => settings.Download,
        "Allow downloading from _remote locations", null);
      SetIndent(download, 1);
      AddBinding(download, BindingStyle.IsEnabledProperty,
        (PdbNavigationSettings x) => x.UseSymbolFiles, o => o);

      var path = AddButton("Advanced symbols options…",
      new DelegateCommand(() =>
      {
        ImmutableArray<FolderSubstitution> updatedFolderSubstitutions;
        // Substitutions are read from settings on each button click before being handed to the
        // dialog.
        var folderSubstitutions = FolderSubstitution.FromSettings(OptionsSettingsSmartContext,
          OptionsSettingsSmartContext.Schema.GetIndexedEntry((PdbNavigationSettings key) => key.FolderSubstitutions));
        // The updated array is written back to the same indexed entry only when ShowDialog returns
        // true; otherwise settings stay untouched.
        if (advancedOptionsDialogExecutor.ShowDialog(folderSubstitutions, out updatedFolderSubstitutions))
        {
          FolderSubstitution.ToSettings(OptionsSettingsSmartContext,
            OptionsSettingsSmartContext.Schema.GetIndexedEntry((PdbNavigationSettings key) => key.FolderSubstitutions),
            updatedFolderSubstitutions);
        }
      }));
      // Same indent and enable rule as the download option, so the button is disabled while symbol
      // files are off.
      SetIndent(path, 1);
      AddBinding(path, BindingStyle.IsEnabledProperty,
        (PdbNavigationSettings x) => x.UseSymbolFiles, o => o);

      AddBoolOption((DecompilerSettings settings) => settings.ShowXmlDoc,
        "Sho_w XML documentation in decompiled sources", null);

      AddBoolOption((DecompilerSettings settings) => settings.ShowCompilerGeneratedCode,
        "Show compiler-_generated code", null);

      // Uses a RichText label plus a separate description string, unlike the other options, which
      // pass null.
      AddBoolOption((DecompilerSettings settings) => settings.ShowMetadataTokenValues,
        new RichText("Show _token values"), "Show metadata token values");

      AddBoolOption((DecompilerSettings settings) => settings.ShowIlCodeInComments,
        "Show _IL code in comments", null);


      FinishPage();
    }

    /// <summary>
    /// Single tag word for finding this page.
    /// </summary>
    public override IEnumerable<string> GetTagKeywordsForPage()
    {
      yield return "Documentation comments";
    }
  }
}
