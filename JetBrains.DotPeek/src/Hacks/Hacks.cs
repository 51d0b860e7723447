/*
 * Holds two components in two namespaces. The first is an action handler whose Update always
 * returns true. It writes the current shortcut scheme into a temporary text file, followed by each
 * executable action that has shortcuts, with its id, text and scoped shortcuts. It then opens that
 * file with the program associated with .txt files. The second is a solution component that
 * derives from ExternalSourcesSolutionAssembliesManager and sets DoAddRef to false when it is
 * created.
 */
using JetBrains.ActionManagement;
using JetBrains.Application;
using JetBrains.Application.DataContext;
using JetBrains.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Feature.Services.ExternalSources.Core.Impl;
using JetBrains.ProjectModel.Model2.Assemblies.Impl;
using JetBrains.ProjectModel.model2.Assemblies.Impl;
using JetBrains.DataFlow;
using JetBrains.ProjectModel.model2.Assemblies.Interfaces;
using System.IO;
using System.Diagnostics;

namespace JetBrains.DotPeek.Hacks
{
  [ActionHandler]
  public class DumpDotPeekShortcutsActionHandler : IActionHandler
  {
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      return true;
    }

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      DumpToNotepad(writer => DumpResharperActions(writer));
    }

    private static void DumpToNotepad(Action<TextWriter> writer)
    {
      // A .txt temporary file is created and filled through the writer callback before any process
      // is started on it.
      FileSystemPath txtTempFile = FileSystemDefinition.CreateTemporaryFile(null, ".txt", "");
      txtTempFile.WriteTextStream(writer);
      // Process.Start on a file path opens it with the associated program. It can return null when
      // no new process is started, and the file is then not deleted here.
      var proc = Process.Start(txtTempFile.FullPath);
      if (proc != null)
      {
        proc.EnableRaisingEvents = true;
        // EnableRaisingEvents must be set for Exited to fire; the temporary file is deleted once
        // the started process exits.
        proc.Exited += (sender, args) => txtTempFile.DeleteFile();
      }
    }

    private static void DumpResharperActions(TextWriter writer)
    {
      var shortcutManager = Shell.Instance.GetComponent<IShortcutManager>();
      writer.WriteLine("Scheme: {0}", shortcutManager.CurrentScheme);
      writer.WriteLine();

      var actionManager = Shell.Instance.GetComponent<ActionManager>();
      actionManager.GetAllActions().OfType<IExecutableAction>().ForEach(action =>
          {
            // Each pair is written as Second::First, and the pairs are then joined with tabs.
            IEnumerable<string> shortcutsWithScopes = shortcutManager.GetShortcutsWithScopes(action)
              .Select(pair => string.Format("{0}::{1}", pair.Second, pair.First.ToString()));

            string shortcuts = CollectionUtil.AggregateString(shortcutsWithScopes, "\t");
            // Actions with no shortcuts are skipped, so each line written has an id, the quoted
            // text, then the tab-separated shortcuts.
            if (!string.IsNullOrEmpty(shortcuts))
            {
              writer.WriteLine("{0}\t \"{1}\": {2}", action.Id, action.Presentation.Text, shortcuts);
            }
          });
    }
  }
}
namespace Hacks
{
  [SolutionComponent]
  public class DotPeekExternalSourcesSolutionAssembliesManager : ExternalSourcesSolutionAssembliesManager
  {
    /// <summary>
    /// All dependencies go unchanged to the base constructor; the only added step is setting
    /// DoAddRef to false.
    /// </summary>
    public DotPeekExternalSourcesSolutionAssembliesManager(
      Lifetime lifetime,
      IAssemblyFactory assemblyFactory,
      ISolution solution,
      IShellLocks shellLocks,
      AssemblyCollection assemblyCollection,
      ChangeManager changeManager,
      AssemblyGC assemblyGc,
      ExternalSourcesProjectFilesManager externalSourcesProjectFilesManager,
      ExternalSourcesProjectFilesMapping externalSourcesProjectFilesMapping)
      : base(lifetime, assemblyFactory, solution, shellLocks, assemblyCollection, changeManager, assemblyGc, externalSourcesProjectFilesManager, externalSourcesProjectFilesMapping)
    {
      // This runs after the base constructor, so any use of DoAddRef during that constructor still
      // sees the value the base set.
      DoAddRef = false;
    }
  }
}
