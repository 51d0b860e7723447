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

    public ToolWindowInstance([NotNull] Lifetime lifetime, [CanBeNull] string title, [NotNull] Func<Lifetime, ToolWindowInstance, EitherControl> contentFactory)
    {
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

    /// <summary>The class that the window was registered with.</summary>
    [CanBeNull] internal ToolWindowClass Class { get; set; }

    public void EnsureControlCreated() => myContent = Content;

    public void Show(bool give_focus) => Class?.Show(give_focus);

    public void Show() => Show(true);

    public void Close() => Class?.Frame?.Close();
  }
}
