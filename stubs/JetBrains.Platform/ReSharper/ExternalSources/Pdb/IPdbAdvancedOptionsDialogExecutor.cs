// Stand-in for the platform's dialog of advanced symbol options: it edits the folder substitutions. The stand-in's dialog, where WPF loads,
// is a message box that lists them; OK hands them on.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.Environment;
using JetBrains.ReSharper.Feature.Services.ExternalSources.Pdb;

namespace JetBrains.ReSharper.ExternalSources.Pdb
{
  public interface IPdbAdvancedOptionsDialogExecutor
  {
    void ShowDialog([NotNull] IList<FolderSubstitution> folderSubstitutions, [NotNull] Action<IList<FolderSubstitution>> onOk);
  }

  [ShellComponent]
  public class PdbAdvancedOptionsDialogExecutor : IPdbAdvancedOptionsDialogExecutor
  {
    public void ShowDialog(IList<FolderSubstitution> folderSubstitutions, Action<IList<FolderSubstitution>> onOk)
    {
      if (WpfHost.Loads && Ask(string.Join("\n", folderSubstitutions.Select(s => s.Folder + " -> " + s.Replacement)))) onOk(folderSubstitutions);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static bool Ask(string substitutions)
      => System.Windows.MessageBox.Show("Folder substitutions:\n" + substitutions, "Advanced Symbols Options", System.Windows.MessageBoxButton.OKCancel) == System.Windows.MessageBoxResult.OK;
  }
}
