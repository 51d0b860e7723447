// Stand-in for the platform's status-bar indicator: its content, and the clicks, menu and tooltip asked of it.
using System;
using System.Windows.Forms;
using JetBrains.Annotations;
using JetBrains.Application.UI.Controls.JetPopupMenu;
using JetBrains.DataFlow;
using JetBrains.UI.RichText;

namespace JetBrains.Application.StdApplicationUI.StatusBars
{
  public class JetStatusBarIndicator
  {
    [NotNull] public IProperty<object> Content { get; } = new Property<object>("JetStatusBarIndicator.Content");

    [NotNull] public ISignal<MouseEventArgs> Click { get; } = new Signal<MouseEventArgs>("JetStatusBarIndicator.Click");

    [NotNull] public ISignal<ContextMenuRequest> ContextMenu { get; } = new Signal<ContextMenuRequest>("JetStatusBarIndicator.ContextMenu");

    [NotNull] public OutSignal<RichText> TooltipRequested { get; } = new OutSignal<RichText>();

    /// <summary>A request for the indicator's context menu; the handler fills the menu.</summary>
    public class ContextMenuRequest
    {
      public void ShowMenu([NotNull] Action<Lifetime, JetPopupMenu> fill) => Lifetimes.Using(lifetime => fill(lifetime, new JetPopupMenu()));
    }

    /// <summary>A question whose answer comes from the handler advised last.</summary>
    public class OutSignal<T>
    {
      private Func<T> myHandler;

      public void Advise_Out([NotNull] Lifetime lifetime, [NotNull] Func<T> handler)
      {
        myHandler = handler;
        lifetime.AddAction(() => { if (myHandler == handler) myHandler = null; });
      }

      public T Fire() => myHandler == null ? default(T) : myHandler();
    }
  }
}
