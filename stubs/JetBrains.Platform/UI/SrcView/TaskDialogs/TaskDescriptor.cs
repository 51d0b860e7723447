// Stand-in for the platform's choice of a task dialog: its result and text.
using JetBrains.Annotations;

namespace JetBrains.UI.SrcView.TaskDialogs
{
  public class TaskDescriptor
  {
    public TaskDescriptor(int result, [NotNull] string text)
    {
      Result = result;
      Text = text;
    }

    public int Result { get; }
    [NotNull] public string Text { get; }
  }
}
