using System;
using System.Windows.Forms;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.BuildScript;
using JetBrains.Application.DataContext;
using JetBrains.Application.Help;
using JetBrains.Application.I18n;
using JetBrains.Application.Parts;
using JetBrains.Application.Settings;
using JetBrains.Application.StdApplicationUI.About;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
using JetBrains.Application.UI.Actions;
using JetBrains.Application.UI.Help;
using JetBrains.Application.UI.Icons.CommonThemedIcons;
using JetBrains.Application.UI.Options.Actions;
using JetBrains.Application.UI.Options.Options.ThemedIcons;
using JetBrains.DotPeek.Resources;
using JetBrains.DotPeek.SymbolServer;
using JetBrains.DotPeek.Utils;
using JetBrains.DotPeekCommon.Resources;
using JetBrains.IDE.ResultList;
using JetBrains.DataFlow;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.DataContext;
using JetBrains.ReSharper.ExternalSources.MetadataViewer;
using JetBrains.ReSharper.Features.Navigation.Features.FindResultsBrowser;
using JetBrains.ReSharper.Psi.Files;
using JetBrains.Util;

namespace JetBrains.DotPeek.Actions
{
  [Action(typeof(Strings), "CompilerGeneratedCodeActionText", Icon = typeof(DotPeekThemedIcons.ShowCompilerCode))]
  public class ShowCompilerGeneratedCodeActionHandler : IExecutableAction
  {
    /// <summary>
    /// Returns false when the context holds no solution, before touching the presentation, so
    /// neither the image nor the description is set in that case.
    /// </summary>
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      var solution = context.GetData(ProjectModelDataConstants.SOLUTION);
      if (solution == null)
        return false;

      // The binding is made afresh on every call and not kept, so each Update reads the value
      // currently stored for the solution's context.
      var settings = solution.GetComponent<ISettingsStore>().BindToContextTransient(ContextRange.Smart(solution.ToDataContext()));
      var enabled = settings.GetValue((DecompilerSettings key) => key.ShowCompilerGeneratedCode);

      presentation.Image = enabled ? DotPeekThemedIcons.HideCompilerCode.Id : DotPeekThemedIcons.ShowCompilerCode.Id;
      presentation.Description = enabled ? Strings.HideCompilerGeneratedCode_Text : Strings.ShowCompilerGeneratedCode_Text;
      return true;
    }

    /// <summary>
    /// Reads the value again instead of relying on the last Update, then writes its negation
    /// through the same context-bound store, so two executions restore the starting value.
    /// </summary>
    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      var solution = context.GetData(ProjectModelDataConstants.SOLUTION);
      if (solution == null)
        return;

      var settingsStore = solution.GetComponent<ISettingsStore>();
      var contextBoundSettingsStore = settingsStore.BindToContextTransient(ContextRange.Smart(solution.ToDataContext()));
      var enabled = contextBoundSettingsStore.GetValue((DecompilerSettings key) => key.ShowCompilerGeneratedCode);

      contextBoundSettingsStore.SetValue((DecompilerSettings key) => key.ShowCompilerGeneratedCode, !enabled);
    }
  }

  /// <summary>
  /// Same pattern as the handler above, applied to the ShowMetadataTokenValues setting and the ID
  /// icons.
  /// </summary>
  [Action(typeof(Strings), "MetadataToKenValuesActionText", Icon = typeof(DotPeekThemedIcons.ShowIDs))]
  public class ShowMetadataTokenValuesActionHandler : IExecutableAction
  {
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      var solution = context.GetData(ProjectModelDataConstants.SOLUTION);
      if (solution == null)
        return false;

      var settings = solution.GetComponent<ISettingsStore>().BindToContextTransient(ContextRange.Smart(solution.ToDataContext()));
      var enabled = settings.GetValue((DecompilerSettings key) => key.ShowMetadataTokenValues);

      presentation.Image = enabled ? DotPeekThemedIcons.HideIDs.Id : DotPeekThemedIcons.ShowIDs.Id;
      presentation.Description = enabled ? Strings.HideMetadataTokenValues_Text : Strings.ShowMetadataTokenValues_Text;
      return true;
    }

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      var solution = context.GetData(ProjectModelDataConstants.SOLUTION);
      if (solution == null)
        return;

      var settingsStore = solution.GetComponent<ISettingsStore>();
      var contextBoundSettingsStore = settingsStore.BindToContextTransient(ContextRange.Smart(solution.ToDataContext()));
      var enabled = contextBoundSettingsStore.GetValue((DecompilerSettings key) => key.ShowMetadataTokenValues);

      contextBoundSettingsStore.SetValue((DecompilerSettings key) => key.ShowMetadataTokenValues, !enabled);
    }
  }

  /// <summary>
  /// Unlike the two settings toggles, the on/off state here lives in the SymbolServerManager
  /// component rather than in the settings store.
  /// </summary>
  [Action(typeof(Strings), "SYmbolServerActionText", Icon = typeof(DotPeekThemedIcons.ServerStart))]
  public class SwitchSymbolServerActionHandler : IExecutableAction
  {
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      var solution = context.GetData(ProjectModelDataConstants.SOLUTION);
      if (solution == null)
        return false;

      // Read on each Update, so the icon and text follow the server state after every switch.
      var running = solution.GetComponent<SymbolServerManager>().IsServerRunning;

      presentation.Image = running ? DotPeekThemedIcons.ServerStop.Id : DotPeekThemedIcons.ServerStart.Id;
      presentation.Description = running ? Strings.StopSymbolServer_Text : Strings.StartSymbolServer_Text;
      return true;
    }

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      var solution = context.GetData(ProjectModelDataConstants.SOLUTION);
      if (solution == null)
        return;

      // Flips the running state; the next Update then picks the opposite icon and description.
      solution.GetComponent<SymbolServerManager>().SwitchServerRunningState();
    }
  }

  /// <summary>
  /// The body is empty; option-dialog behaviour comes from ShowOptionsActionBase, and the attribute
  /// binds Control+Alt+S in both the Idea and VS keymaps.
  /// </summary>
  [Action(typeof(Strings), "OptionsActionText", Icon = typeof(OptionsThemedIcons.Options),
    IdeaShortcuts = new[] {"Control+Alt+S"},
    VsShortcuts = new[] {"Control+Alt+S"})]
  public class ShowDotPeekOptionsAction : ShowOptionsActionBase
  {
  }

  [Action(typeof(Strings), "AboutJetBrainsDotPeekActionText")]
  public class DotPeekHelpAboutAction : IExecutableAction
  {
    #region IExecutableAction implementation

    /// <summary>
    /// Always returns true; the text is rewritten with company and product names only when
    /// IProductInfo can be resolved, otherwise the presentation text is left as it was.
    /// </summary>
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      var productInfo = context.TryGetComponent<IProductInfo>();

      if (productInfo != null)
      {
        presentation.Text = Strings.About__ActionText.Format(productInfo.CompanyName, productInfo.ProductPresentableName);
      }

      return true;
    }

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      context.GetComponent<AboutBox>().Show();
    }

    #endregion
  }

  [Action(typeof(Strings), "KeyboardShortcutsActionText")]
  public class DotPeekHelpKeymapAction : IExecutableAction
  {
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      return true;
    }

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      context.GetComponent<HelpSystem>().ShowProductHelp(HelpId.Keymap, "");
    }
  }

  [Action(typeof(Strings), "SaveAsActionText")]
  public class SaveDocumentAsActionHandler : IExecutableAction, INeedMainThreadToUpdateAction
  {
    /// <summary>
    /// Static, so every instance shares it for the life of the process; it starts empty, which
    /// makes the first dialog open in the source file's own directory.
    /// </summary>
    private static FileSystemPath ourLastSaveAsPath = FileSystemPath.Empty;

    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      // Hides the action and reports false whenever the context has no document file behind it.
      var documentFile = DocumentWindowUtil.TryGetDocumentFile(context);
      bool visible = documentFile != null;
      presentation.Visible = visible;
      return visible;
    }

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      var srcPath = DocumentWindowUtil.TryGetDocumentFile(context);
      if (srcPath == null)
        return;

      // Example: first save of a file in directory A opens the dialog in A; after saving to
      // directory B, the next save-as of any document opens in B.
      var initialDirectory = ourLastSaveAsPath.IsEmpty
        ? srcPath.Directory
        : ourLastSaveAsPath;

      // The filter uses the two-part description|pattern form that SaveFileDialog requires, with
      // "*.*" as both the formatted label argument and the pattern.
      var allFilesText = "*.*".NON_LOCALIZABLE();
      var dialog = new SaveFileDialog
                   {
                     OverwritePrompt = true,
                     FileName = srcPath.Name,
                     Filter = (JetBrains.ReSharper.ExternalSources.Resources.Strings.AllFiles__Text.Format(allFilesText) + @"|" + allFilesText).NON_LOCALIZABLE(),
                     InitialDirectory = initialDirectory.FullPath,
                     RestoreDirectory = true
                   };

      // A cancelled dialog returns here, leaving the remembered directory unchanged.
      if (dialog.ShowDialog() != DialogResult.OK)
        return;

      var dstPath = FileSystemPath.TryParse(dialog.FileName);
      // Stops when the chosen name cannot be parsed or equals the source path, so the file is
      // never copied onto itself.
      if (dstPath.IsEmpty || dstPath.Equals(srcPath))
        return;

      // Remembered before the copy, so the next dialog starts in this directory even if the copy
      // below fails.
      ourLastSaveAsPath = dstPath.Directory;
      try
      {
        // Passing true overwrites an existing destination; the dialog's OverwritePrompt has
        // already asked the user about it.
        srcPath.CopyFile(dstPath, true);
      }
      catch (System.IO.IOException)
      {
        // Only IOException and UnauthorizedAccessException are turned into messages; other
        // exceptions from the copy are not caught here.
        JetBrains.Util.MessageBox.ShowError(Strings.File_CannotBeSaved_Text.Format(dstPath.FullPath.NON_LOCALIZABLE()));
      }
      catch (UnauthorizedAccessException)
      {
       JetBrains.Util.MessageBox.ShowError(Strings.AccessTo_IsDenied_Text.Format(dstPath.FullPath.NON_LOCALIZABLE()));
      }
    }
  }

  /// <summary>
  /// Both keymap schemes get the same three shortcuts; navigation itself comes from
  /// NavigateBackwardActionBase, as does forward navigation in the next class.
  /// </summary>
  [Action(typeof(Strings), "NavigateBackwardActionText", Icon = typeof(CommonThemedIcons.Backward),
    VsShortcuts = new[] { "Alt+Left", "Control+Subtract", "Control+OemMinus" },
    IdeaShortcuts = new[] { "Alt+Left", "Control+Subtract", "Control+OemMinus" })]
  public class DotPeekNavigateBackwardAction : NavigateBackwardActionBase
  {
  }

  [Action(typeof(Strings), "NavigateForwardActionText", Icon = typeof(CommonThemedIcons.Forward),
    VsShortcuts = new[] { "Alt+Right", "Control+Shift+Subtract", "Control+Shift+OemMinus" },
    IdeaShortcuts = new[] { "Alt+Right", "Control+Shift+Subtract", "Control+Shift+OemMinus" })]
  public class DotPeekNavigateForwardAction : NavigateForwardActionBase
  {
  }

  [ShellComponent(Instantiation.DemandAnyThreadSafe)]
  public class DotPeekResultListIdeActions : ResultListIdeActions
  {
    public DotPeekResultListIdeActions([NotNull] ResultListValue resultListValue)
      : base(resultListValue)
    {
    }

    /// <summary>
    /// Check that all documents are committed before navigation.
    /// </summary>
    public override System.Action GoToNextLocation(Lifetime lifetimeExec, IDataContext context, ActionPresentation presentation)
    {
      // Returns null in place of the base class's navigation delegate whenever the commit check
      // fails.
      if (!Check(context))
        return null;

      return base.GoToNextLocation(lifetimeExec, context, presentation);
    }

    /// <summary>
    /// Check that all documents are committed before navigation.
    /// </summary>
    public override System.Action GoToPrevLocation(Lifetime lifetimeExec, IDataContext context, ActionPresentation presentation)
    {
      if (!Check(context))
        return null;

      return base.GoToPrevLocation(lifetimeExec, context, presentation);
    }

    /// <summary>
    /// Returns true when no IPsiFiles component is reachable through the context, so navigation is
    /// not blocked in that case.
    /// </summary>
    private bool Check(IDataContext context)
    {
      var psiFiles = context.TryGetComponent<IPsiFiles>();
      return psiFiles == null || psiFiles.AllDocumentsAreCommitted;
    }
  }
}
