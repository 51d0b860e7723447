// Stand-in for the platform's tool window instance: the content that a part registers for a kind of tool window.
using System;
using JetBrains.Annotations;
using JetBrains.DataFlow;
using JetBrains.UI.CrossFramework;

namespace JetBrains.UI.ToolWindowManagement
{
  public class ToolWindowInstance
  {
    private readonly Lifetime myLifetime;
    private readonly Func<Lifetime, ToolWindowInstance, EitherControl> myContentFactory;

    [CanBeNull] private readonly ToolWindowClass myClass;

    public ToolWindowInstance([NotNull] Lifetime lifetime, [CanBeNull] string title, [NotNull] Func<Lifetime, ToolWindowInstance, EitherControl> contentFactory, [CanBeNull] ToolWindowClass toolWindowClass = null)
    {
      myClass = toolWindowClass;
      myLifetime = lifetime;
      Title = title;
      myContentFactory = contentFactory;
    }

    [CanBeNull] public string Title { get; }

    /// <summary>Whether the window has the focus.</summary>
    [NotNull] public IProperty<bool> Active { get; } = new Property<bool>("ToolWindowInstance.Active", false);

    /// <summary>The content, made on first need.</summary>
    [CanBeNull] public EitherControl Content => myContent ?? (myContent = myContentFactory(myLifetime, this));

    private EitherControl myContent;

    /// <summary>Makes the content now, if it is not made yet.</summary>
    public void EnsureControlCreated() => GC.KeepAlive(Content);

    /// <summary>Shows the window of its class.</summary>
    public void Show() => myClass?.Show();
  }
}
