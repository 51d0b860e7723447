/*
 * Builds the symbol server options page over SymbolServerSettings: a radio choice for the assembly
 * filter, a port box, the resulting server address with a copy action, and a tutorial link. The
 * stored port is a live settings property. A separate text property feeds it through a validating
 * handler, and a second handler recomputes the shown address from each new port. The three custom
 * view models are created in the constructor and read again by GetKeywords, so search relies on
 * them being built first.
 */
using System.Collections.Generic;
using JetBrains.Application.Help;
using JetBrains.Application.Settings;
using JetBrains.Application.UI.Components;
using JetBrains.Application.UI.Help;
using JetBrains.Application.UI.Options;
using JetBrains.Application.UI.Options.OptionsDialog;
using JetBrains.Application.UI.Options.OptionsDialog.SimpleOptions.ViewModel;
using JetBrains.DotPeek.Options.Pages.ViewModel;
using JetBrains.DotPeek.Resources;
using JetBrains.DotPeek.SymbolServer;
using JetBrains.DataFlow;

namespace JetBrains.DotPeek.Options.Pages
{
  /// <summary>
  /// Top-level symbol server page: PDB assembly filter, port, address to copy and a tutorial link.
  /// </summary>
  [DotPeekOptionsPage(PID, "Symbol Server", NameResourceType = typeof(Strings), NameResourceName = nameof(Strings.SymbolServer_OptionsPageTitle),
    Sequence = 3, HelpKeyword = HelpId.IntellijDebugging, SearchTags = new[] { "Debugger", "*.pdb", "Assembly filter" })]
  public class DotPeekSymbolServerPage : CustomSimpleOptionsPage
  {
    // The page id passed to the options page attribute.
    private const string PID = "SymbolServer";

    private readonly IProperty<ushort> myPortProperty;
    private readonly IProperty<string> mySymbolServerAddressProperty;
    private readonly Clipboard myClipboard;
    private readonly HelpSystem myHelpSystem;

    private readonly SymbolServerPortViewModel mySymbolServerPortViewModel;
    private readonly SymbolServerAddressViewModel mySymbolServerAddressViewModel;
    private readonly SymbolServerTutorialLinkViewModel mySymbolServerTutorialLinkViewModel;

    public DotPeekSymbolServerPage(Lifetime lifetime, OptionsSettingsSmartContext optionsSettingsSmartContext,
                                   Clipboard clipboard, HelpSystem helpSystem)
      : base(lifetime, optionsSettingsSmartContext)
    {
      myClipboard = clipboard;
      myHelpSystem = helpSystem;

      // The property is bound to the settings context for myLifetime, so assigning Value writes
      // the Port setting and raises the Change event that the address handler below listens to.
      myPortProperty = OptionsSettingsSmartContext.GetValueProperty<SymbolServerSettings, ushort>(myLifetime, x => x.Port);
      // The port is edited as text so partial or invalid input can sit in the box without touching
      // the stored port.
      var portStringProperty = new Property<string>(myLifetime, "PortString", myPortProperty.Value.ToString());
      // Only seeds the first value. The port handler below keeps the address current afterwards.
      mySymbolServerAddressProperty = new Property<string>(myLifetime, "SymbolServerAddress", SymbolServerUtils.GetAddress(myPortProperty.Value));

      // Only text that parses and fits 0..65535 is written; anything else keeps the previous port,
      // e.g. "70000" or "abc" is ignored.
      portStringProperty.Change.Advise_HasNew(myLifetime, args =>
      {
        int value;
        // Empty text also fails to parse and returns here. The box and the stored port then stay
        // out of step until valid text is typed.
        if (!int.TryParse(args.New, out value))
          return;
        // The bounds check keeps the cast below from wrapping; without it, "65536" would be stored
        // as port 0.
        if (value < 0 || value > ushort.MaxValue)
          return;

        myPortProperty.Value = (ushort)value;
      });

      // Keeps the shown address in step with the stored port however the port changes.
      myPortProperty.Change.Advise_HasNew(myLifetime, args => mySymbolServerAddressProperty.Value = SymbolServerUtils.GetAddress(args.New));

      // Offers five choices, one for each SymbolServerAssemblyFilter value shown, and writes the
      // chosen value to AssemblyFilter.
      AddRadioOption<SymbolServerSettings, SymbolServerAssemblyFilter>(settings => settings.AssemblyFilter, Strings.GeneratePdbFor_Caption, null, null,
        new RadioOptionPoint(SymbolServerAssemblyFilter.All, Strings._AllAssemblies_FilterText),
        new RadioOptionPoint(SymbolServerAssemblyFilter.AllExceptDotNetFramework, Strings.AllExceptDotNet_FrameworkAssemblies_FilterText),
        new RadioOptionPoint(SymbolServerAssemblyFilter.AllExceptGac, Strings.AllExcept_GACAssemblies_FilterText),
        new RadioOptionPoint(SymbolServerAssemblyFilter.AllExceptNuGetCache, Strings.AllExcept_NuGetPackagesCacheAssemblies_FilterText),
        new RadioOptionPoint(SymbolServerAssemblyFilter.OpenedAssemblies, Strings.AssembliesOpenedInTheAssembly_Explorer_FilterText));

      // The view model edits the text property, not the port, so every edit passes through the
      // validating handler above.
      mySymbolServerPortViewModel = new SymbolServerPortViewModel(portStringProperty, Strings.Port_Text);
      AddCustomOption(mySymbolServerPortViewModel);
      AddText(Strings.ToAddDotPeekSymbolServerToVisualStudio_Text);

      // The copy action rebuilds the address from the current port when it is clicked, rather than
      // copying the displayed address text. It uses the clipboard parameter captured by the
      // lambda.
      mySymbolServerAddressViewModel = new SymbolServerAddressViewModel(mySymbolServerAddressProperty, 
                                                                                      Strings.CopyToClipboard_Text, () => clipboard.SetText(SymbolServerUtils.GetAddress(myPortProperty.Value)));
      AddCustomOption(mySymbolServerAddressViewModel);

      // Clicking the tutorial link opens the DotPeek_SymbolServer product help topic through
      // myHelpSystem.
      mySymbolServerTutorialLinkViewModel = new SymbolServerTutorialLinkViewModel(Strings.ForMoreInformationAboutDotPeekSymbolServerSee_Text, Strings.Tutorial_Text, 
                                                                                              () => myHelpSystem.ShowProductHelp(HelpId.DotPeek_SymbolServer));
      AddCustomOption(mySymbolServerTutorialLinkViewModel);

      // Called after every option has been added.
      FinishPage();
    }

    // Adds the custom controls' texts and current port and address to search keywords, since
    // custom options are not covered by the base keywords.
    public override OptionsPageKeywords GetKeywords()
    {
      // Starts from the base keywords and appends six more.
      var keywords = new List<OptionsPageKeyword>(base.GetKeywords().Keywords);
      keywords.Add(new OptionsPageKeyword(mySymbolServerPortViewModel.PortText));
      // This is the text currently in the box, which can differ from the stored port when the last
      // edit was rejected. For example, "70000" is listed while the address still shows the old
      // port.
      keywords.Add(new OptionsPageKeyword(mySymbolServerPortViewModel.PortString.Value));
      keywords.Add(new OptionsPageKeyword(mySymbolServerAddressViewModel.SymbolServerAddress.Value));
      keywords.Add(new OptionsPageKeyword(mySymbolServerAddressViewModel.CopyLinkText));
      keywords.Add(new OptionsPageKeyword(mySymbolServerTutorialLinkViewModel.HintText));
      keywords.Add(new OptionsPageKeyword(mySymbolServerTutorialLinkViewModel.TutorialLinkText));

      return new OptionsPageKeywords(keywords);
    }
  }
}
