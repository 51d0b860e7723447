// Stand-in for the platform's top-level tool window frame: the control, title, visibility and activity of a tool window.
using System.CodeDom.Compiler;
using JetBrains.Annotations;
using JetBrains.Threading;
using JetBrains.DataFlow;
using JetBrains.UI.CrossFramework;

namespace JetBrains.UI.ToolWindowManagement
{
  public abstract class TopLevelToolWindowFrameBase
  {
    protected readonly IProperty<EitherControl> myCurrentControl = new Property<EitherControl>("ToolWindowFrame.CurrentControl");
    protected readonly IProperty<string> myTitle = new Property<string>("ToolWindowFrame.Title");

    /// <summary>
    /// This stub's constructor ignores the lifetime and threading; Visible and Active change only
    /// when a subclass sets them.
    /// </summary>
    protected TopLevelToolWindowFrameBase([NotNull] Lifetime parentLifetime, [NotNull] IThreading threading) { }

    [NotNull] public IProperty<bool> Visible { get; } = new Property<bool>("ToolWindowFrame.Visible", false);

    [NotNull] public IProperty<bool> Active { get; } = new Property<bool>("ToolWindowFrame.Active", false);

    public abstract void Show(bool activate = true);

    internal void SetCurrentControl([CanBeNull] EitherControl control) => myCurrentControl.Value = control;

    internal void SetTitle([CanBeNull] string title) => myTitle.Value = title;

    public abstract void Close();

    public virtual void DumpState([NotNull] IndentedTextWriter tw)
    {
      tw.WriteLine("Title: {0}", myTitle.Value);
      tw.WriteLine("Visible: {0}, Active: {1}", Visible.Value, Active.Value);
    }
  }
}
