// Stand-in for the platform's dialog of advanced symbol options: it edits the folder substitutions.
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.ReSharper.Feature.Services.ExternalSources.Pdb;

namespace JetBrains.ReSharper.ExternalSources.Pdb
{
  public interface IPdbAdvancedOptionsDialogExecutor
  {
    void ShowDialog([NotNull] IList<FolderSubstitution> folderSubstitutions, [NotNull] Action<IList<FolderSubstitution>> onOk);
  }
}
