// Stand-in for the platform's task dialog with several choices: Windows task dialogs are not reached from here, so it is not supported.
using System;
using JetBrains.Annotations;

namespace JetBrains.UI.SrcView.TaskDialogs
{
  public static class MultipleChoiceTaskDialog
  {
    public static bool IsPlatformSupported() => false;

    /// <summary>The result of the choice taken, or -1 when cancelled.</summary>
    public static int Show([NotNull] string caption, [NotNull] string instruction, [NotNull] string content, [CanBeNull] Action linkClicked,
      int defaultResult, IntPtr owner, [NotNull] params TaskDescriptor[] tasks) => -1;
  }
}
