// Stand-in for the platform's tool window class: the windows of one descriptor, and their frame.
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.Application.UI.Automation;
using JetBrains.DataFlow;
using JetBrains.UI.CrossFramework;
using JetBrains.UI.Icons;

namespace JetBrains.UI.ToolWindowManagement
{
  public class ToolWindowClass
  {
    private readonly Func<TopLevelToolWindowFrameBase> myCreateFrame;
    private readonly List<ToolWindowInstance> myInstances = new List<ToolWindowInstance>();

    public ToolWindowClass([NotNull] ToolWindowDescriptor descriptor, [NotNull] Func<TopLevelToolWindowFrameBase> createFrame)
    {
      myCreateFrame = createFrame;
      Descriptor = descriptor;
    }

    [NotNull] public ToolWindowDescriptor Descriptor { get; }

    [NotNull] public object[] Instances => myInstances.ToArray();

    /// <summary>The frame of the tool windows of this class, made by the frame factory on first need.</summary>
    [CanBeNull] public TopLevelToolWindowFrameBase Frame { get; private set; }

    /// <summary>
    /// Makes the frame; whenever it becomes visible (shown, or opened by a layout) it gets the title and content of the first
    /// window of the class. Where the descriptor names the automation of its first window, that window is the view of the
    /// automation, made by the shell.
    /// </summary>
    public void EnsureFrame()
    {
      if (Frame != null) return;
      Frame = myCreateFrame();
      var automation = Descriptor.FirstInstanceAutomation;
      if (Frame != null && automation != null && myInstances.Count == 0)
        RegisterInstance(Lifetime.Eternal, (lifetime, instance) => AutomationView.Render(lifetime, ReSharper.Resources.Shell.Shell.Instance.Components.CreateInstance(automation)));
      Frame?.Visible.Advise(Lifetime.Eternal, visible => { if (visible) FillFrame(); });
    }

    private void FillFrame()
    {
      if (myInstances.Count == 0) return;
      Frame.SetTitle(myInstances[0].Title ?? Descriptor.Text);
      Frame.SetCurrentControl(myInstances[0].Content);
    }

    /// <summary>A window of this class while the lifetime lasts; the factory makes its content when it is first shown.</summary>
    [NotNull]
    public ToolWindowInstance RegisterInstance([NotNull] Lifetime lifetime, [CanBeNull] string title, [CanBeNull] IconId icon, [NotNull] Func<Lifetime, ToolWindowInstance, EitherControl> contentFactory)
    {
      var instance = new ToolWindowInstance(lifetime, title, contentFactory) { Class = this };
      lifetime.AddBracket(() =>
      {
        myInstances.Add(instance);
        if (Frame != null && Frame.Visible.Value) FillFrame();
      }, () => myInstances.Remove(instance));
      return instance;
    }

    /// <summary>Like RegisterInstance, with no title or icon of its own.</summary>
    [NotNull]
    public ToolWindowInstance RegisterInstance([NotNull] Lifetime lifetime, [NotNull] Func<Lifetime, ToolWindowInstance, EitherControl> control)
      => RegisterInstance(lifetime, null, null, control);

    /// <summary>Shows the frame with the title and content of the first window of the class.</summary>
    public void Show(bool activate = true)
    {
      EnsureFrame();
      if (Frame == null) return;
      FillFrame();
      Frame.Show(activate);
    }
  }
}
