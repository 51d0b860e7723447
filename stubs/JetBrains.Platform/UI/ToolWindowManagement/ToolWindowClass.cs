// Stand-in for the platform's tool window class: the windows of one descriptor, and their frame.
using JetBrains.Annotations;

namespace JetBrains.UI.ToolWindowManagement
{
  public class ToolWindowClass
  {
    private readonly ToolWindowManager myManager;

    public ToolWindowClass([NotNull] ToolWindowManager manager, [NotNull] ToolWindowDescriptor descriptor)
    {
      myManager = manager;
      Descriptor = descriptor;
    }

    [NotNull] public ToolWindowDescriptor Descriptor { get; }

    [NotNull] public object[] Instances { get; } = new object[0];

    /// <summary>The frame of the tool windows of this class, made by the frame factory on first need.</summary>
    [CanBeNull] public TopLevelToolWindowFrameBase Frame { get; private set; }

    public void EnsureFrame()
    {
      if (Frame == null) Frame = myManager.CreateFrame(Descriptor);
    }
  }
}
