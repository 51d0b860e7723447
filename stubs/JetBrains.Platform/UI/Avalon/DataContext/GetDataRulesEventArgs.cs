// Stand-in for the platform's data-rules event: raised on a WPF element, it gathers the data rules of the element and its parents.
using System;
using System.Windows;
using JetBrains.Application.DataContext;

namespace JetBrains.UI.Avalon.DataContext
{
  public class GetDataRulesEventArgs : RoutedEventArgs
  {
    public static readonly RoutedEvent GetDataRulesEvent = EventManager.RegisterRoutedEvent("GetDataRules", RoutingStrategy.Bubble, typeof(GetDataRulesEventHandler), typeof(GetDataRulesEventArgs));

    public delegate void GetDataRulesEventHandler(object sender, GetDataRulesEventArgs args);

    public GetDataRulesEventArgs() : base(GetDataRulesEvent) { }

    public DataRuleList DataRules { get; } = new DataRuleList();

    protected override void InvokeEventHandler(Delegate genericHandler, object genericTarget) => ((GetDataRulesEventHandler) genericHandler)(genericTarget, this);
  }
}
