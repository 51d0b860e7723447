/*
 * Extension methods that let a WPF element contribute a named data rule whenever data rules are
 * gathered through it. Each overload pushes a GetDataRulesEvent handler for the given lifetime,
 * and that handler adds the rule to the event's rule collection. One overload computes the value
 * from the data context through fTryEvaluate; the other always supplies a fixed value.
 */
using System;
using System.Windows;
using JetBrains.Annotations;
using JetBrains.Application.DataContext;
using JetBrains.DataFlow;
using JetBrains.UI.Avalon;
using JetBrains.UI.Avalon.DataContext;

namespace JetBrains.Standalone.TabWell.StdApplicationUI.Docking {
  public static class AvalonDataRuleHelper {
    /// <summary>
    /// The evaluator is passed to AddRule and runs only when the rule is evaluated, not when the
    /// handler is pushed.
    /// </summary>
    public static void AddDataRule<TValue>([NotNull] this UIElement element, [NotNull] Lifetime lifetime, [NotNull] string name,
      [NotNull] DataConstant<TValue> dataconstant, [NotNull] Func<IDataContext, TValue> fTryEvaluate) where TValue : class {
      if (element == null) throw new ArgumentNullException("element");
      if (lifetime == null) throw new ArgumentNullException("lifetime");
      if (name == null) throw new ArgumentNullException("name");
      if (dataconstant == null) throw new ArgumentNullException("dataconstant");

      // The handler runs on every GetDataRulesEvent reaching the element during the lifetime and
      // adds the rule again each time.
      element.PushHandler(lifetime, GetDataRulesEventArgs.GetDataRulesEvent,
        new GetDataRulesEventArgs.GetDataRulesEventHandler((sender, args) => args.DataRules.AddRule(name, dataconstant, fTryEvaluate)), false);
    }

    public static void AddDataRule<TValue>([NotNull] this UIElement element, [NotNull] Lifetime lifetime, [NotNull] string name,
      [NotNull] DataConstant<TValue> dataconstant, [NotNull] TValue value) where TValue : class {
      if (element == null) throw new ArgumentNullException("element");
      if (lifetime == null) throw new ArgumentNullException("lifetime");
      if (name == null) throw new ArgumentNullException("name");
      if (dataconstant == null) throw new ArgumentNullException("dataconstant");

      // The value is captured once, so every request for this rule gets the same instance.
      element.PushHandler(lifetime, GetDataRulesEventArgs.GetDataRulesEvent,
        new GetDataRulesEventArgs.GetDataRulesEventHandler((sender, args) => args.DataRules.AddRule(name, dataconstant, value)), false);
    }
  }
}
