/*
 * Opens, tracks and activates docked document windows for project files and for custom content.
 * OpenFile turns a path into a project file, adding it to the misc files project when no project
 * holds it, then hands off to OpenProjectFile. OpenProjectFile reuses a window already open for
 * the same location or builds a new one with title, tooltip, icon, tint and editor. The two
 * dictionaries hold the open windows, keyed by unique id for custom windows and by file location
 * for project files. Text controls are never stored here; they are found by scanning
 * TextControlManager for a document whose project file matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using ActiproSoftware.Windows.Controls.Docking;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.Extensibility;
using JetBrains.Application.Progress;
using JetBrains.DataFlow;
using JetBrains.Application.Threading;
using JetBrains.DocumentManagers;
using JetBrains.DocumentModel;
using JetBrains.IDE;
using JetBrains.ProjectModel;
using JetBrains.TextControl;
using JetBrains.UI.CrossFramework;
using JetBrains.UI.Icons;
using JetBrains.Standalone.TabWell.StdApplicationUI.Docking;
using JetBrains.UI.WindowManagement;
using JetBrains.Util;

namespace JetBrains.Standalone.Ide.Editors
{
  [SolutionComponent]
  public class StandaloneEditorManager : EditorManager
  {
    private readonly Lifetime myLifetime;
    private readonly DocumentManager myDocumentManager;
    private readonly IShellLocks myLocks;
    private readonly ISolution mySolution;
    private readonly ITabWellDockingManager myDockingManager;
    private readonly ProjectModelElementPresentationService myProjectModelElementPresentationService;
    private readonly TextControlManager myTextControlManager;
    private readonly EditorFactoryManager myEditorFactoryManager;
    private readonly IFrameFocusHelper myFocusHelper;
    private readonly IThemedIconManager myThemedIconManager;
    /// <summary>
    /// Custom windows, keyed by the caller's unique id with ordinal comparison, so ids that differ
    /// only in case are separate windows.
    /// </summary>
    private readonly Dictionary<string, FramedDocumentWindow> myCustomEditors = new Dictionary<string, FramedDocumentWindow>(StringComparer.Ordinal);
    /// <summary>
    /// Project file windows keyed by file location. Each open and lookup goes through this map, so
    /// at most one window per location is created here.
    /// </summary>
    private readonly Dictionary<FileSystemPath, FramedDocumentWindow> myProjectFileEditors = new Dictionary<FileSystemPath, FramedDocumentWindow>();

    public StandaloneEditorManager(Lifetime lifetime, DocumentManager documentManager, IShellLocks locks,
      ISolution solution, ITabWellDockingManager dockingManager, ProjectModelElementPresentationService projectModelElementPresentationService,
      TextControlManager textControlManager, EditorFactoryManager editorFactoryManager, IFrameFocusHelper focusHelper, IThemedIconManager themedIconManager)
    {
      myLifetime = lifetime;
      myDocumentManager = documentManager;
      myLocks = locks;
      mySolution = solution;
      myDockingManager = dockingManager;
      myProjectModelElementPresentationService = projectModelElementPresentationService;
      myTextControlManager = textControlManager;
      myEditorFactoryManager = editorFactoryManager;
      myFocusHelper = focusHelper;
      myThemedIconManager = themedIconManager;
    }

    public override void CloseTextControl(ITextControl textControl)
    {
      // Disposal goes through the reentrancy guard under the name "DisposeTextControl" instead of
      // calling Dispose directly.
      myLocks.ReentrancyGuard.ExecuteOrQueue("DisposeTextControl", textControl.Dispose);
    }

    public override bool IsOpenedInTextControl(IProjectFile file)
    {
      // Linear scan over every live text control, comparing each document's project file with
      // file. A document without a project file yields null and never matches. A null file throws.
      return myTextControlManager.TextControls.Any(tc => file.Equals(myDocumentManager.TryGetProjectFile(tc.Document)));
    }

    [CanBeNull]
    public FramedDocumentWindow GetTextControlWindow(ITextControl textControl)
    {
      var projectFile = myDocumentManager.TryGetProjectFile(textControl.Document);
      // Null when the document has no project file or when no window was opened here for that
      // location.
      return projectFile == null ? null : myProjectFileEditors.TryGetValue(projectFile.Location);
    }

    public void OpenCustomDocumentWindow(Lifetime parentLifetime, string uniqueId, string title, string fileName, bool focus, Func<FramedDocumentWindow, EitherControl> contentFactory)
    {
      // A second call with the same id skips creation and the content factory and only activates
      // the existing window.
      var framedDocumentWindow = myCustomEditors.TryGetValue(uniqueId);
      if (framedDocumentWindow == null)
      {
        framedDocumentWindow = myDockingManager.CreateDocumentWindow(parentLifetime, title: title, fileName: fileName);
        framedDocumentWindow.Window.Content = contentFactory(framedDocumentWindow).Element;
        // This Add overload also takes the window's lifetime along with the id and the window.
        myCustomEditors.Add(framedDocumentWindow.Lifetime, uniqueId, framedDocumentWindow);
      }
      Activate(framedDocumentWindow.Window, focus);
    }

    public override ITextControl OpenFile(FileSystemPath fileName, bool activate, TabOptions tabOptions)
    {
      // When several project files share the location, the first one found is used.
      var projectFile = mySolution.FindProjectItemsByLocation(fileName).OfType<IProjectFile>().FirstOrDefault();
      if (projectFile == null)
        projectFile = AddFile(fileName);
      return OpenProjectFile(projectFile, activate, tabOptions);
    }

    /// <summary>
    /// Adds a file that no project holds to the misc files project.
    /// </summary>
    protected virtual IProjectFile AddFile(FileSystemPath fileName)
    {
      // The cookie defaults to rollback, so if AddFile throws before Commit, disposing the cookie
      // undoes the partial change.
      using (var cookie = mySolution.CreateTransactionCookie(DefaultAction.Rollback, "AddNewFile"))
      {
        var projectFile = cookie.AddFile(mySolution.MiscFilesProject, fileName);
        cookie.Commit();
        return projectFile;
      }
    }

    public override ITextControl OpenProjectFile(IProjectFile projectFile, bool activate, FileView fileViewPrimary, TabOptions tabOptions = TabOptions.Default)
    {
      // Precondition: the caller must already be inside the reentrancy guard, otherwise this
      // assertion fires.
      myLocks.ReentrancyGuard.AssertGuarded();
      var framedDocumentWindow = myProjectFileEditors.TryGetValue(projectFile.Location);
      if (framedDocumentWindow != null)
      {
        Activate(framedDocumentWindow.Window, activate);
        // Can be null even with a window open, for example when the editor in it is not a text
        // control.
        return TryGetTextControl(projectFile);
      }                       
      var title = GetProjectFileTitle(projectFile);
      // Project file windows are parented to this manager's lifetime, while custom windows use the
      // lifetime the caller passes.
      framedDocumentWindow = myDockingManager.CreateDocumentWindow(myLifetime, title: title, fileName: projectFile.Location.FullPath);
      // Registered before the editor is created, so an open call for the same location made during
      // CreateEditor finds this window instead of building a second one.
      myProjectFileEditors.Add(framedDocumentWindow.Lifetime, projectFile.Location, framedDocumentWindow);

      var iconId = myProjectModelElementPresentationService.GetIcon(projectFile);
      framedDocumentWindow.Window.ToolTip = GetProjectFileTooltip(projectFile);
      // The icon is bound as a live image source for the window's lifetime rather than copied
      // once, so the tab picks up later changes to the themed icon.
      myThemedIconManager.Icons[iconId].LiveImageSource.FlowInto(framedDocumentWindow.Lifetime, framedDocumentWindow.Window, DockingWindow.ImageSourceProperty);
      var tintColor = GetProjectFileTabTintColor(projectFile);
      if (tintColor != null)
        framedDocumentWindow.Window.TabTintColor = tintColor.Value;
            
      EitherControl editor;
      try
      {
        editor = myEditorFactoryManager.CreateEditor(framedDocumentWindow.Lifetime, projectFile, framedDocumentWindow.Frame);
        framedDocumentWindow.Window.Content = editor.Element;
      }
      catch (ProcessCancelledException)
      {
        // On cancellation the half-built window is closed and the caller gets null, not an
        // exception.
        framedDocumentWindow.Window.Close();
        return null;
      }
      
      Activate(framedDocumentWindow.Window, activate);
      framedDocumentWindow.Window.UpdateLayout();
      return TryGetTextControl(projectFile);
    }

    private void Activate(DockingWindow window, bool focus)
    {
      if (focus)
      {
        window.Activate();
      }
      else
        myFocusHelper.KeepCurrentFrame(window.Activate);
    }

    protected virtual string GetProjectFileTitle(IProjectFile projectFile)
    {
      return projectFile.Name;
    }

    protected virtual object GetProjectFileTooltip(IProjectFile projectFile)
    {
      return projectFile.Location.FullPath;
    }

    /// <summary>
    /// Null leaves the tab untinted.
    /// </summary>
    [CanBeNull]
    protected virtual Color? GetProjectFileTabTintColor(IProjectFile projectFile)
    {
      return null;
    }

    public override ITextControl OpenProjectFile(IProjectFile projectFile, bool activate, TabOptions tabOptions = TabOptions.Default)
    {
      // Same as the FileView overload with FileView.Primary.
      return OpenProjectFile(projectFile, activate, FileView.Primary, tabOptions);
    }

    public override ITextControl TryGetTextControl(IProjectFile file)
    {
      // Same scan as IsOpenedInTextControl, but it returns the first matching text control or
      // null.
      return myTextControlManager.TextControls.FirstOrDefault(tc => file.Equals(myDocumentManager.TryGetProjectFile(tc.Document)));
    }
  }
}
