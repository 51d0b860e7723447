/*
 * Base for menu actions that show and flip a single boolean setting, chosen by an expression over
 * a settings key class. Update marks the action checked when the setting is true and always
 * reports it available; Execute reads the current value and writes its negation. Each call binds
 * the settings store afresh.
 */
using System;
using System.Linq.Expressions;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Annotations;
using JetBrains.Application.DataContext;
using JetBrains.Application.Settings;
using JetBrains.UI.ActionsRevised;

namespace JetBrains.Standalone.TextControl.TextControl.Actions
{
  public abstract class ToggleOptionActionHandlerBase<TKeyClass> : ICheckableAction
  {
    private readonly Expression<Func<TKeyClass, bool>> myLambdaexpression;

    protected ToggleOptionActionHandlerBase([NotNull] Expression<Func<TKeyClass, bool>> lambdaexpression)
    {
      myLambdaexpression = lambdaexpression;
    }

    public bool Update(IDataContext context, CheckedActionPresentation presentation)
    {
      presentation.Checked = GetSettings(context).GetValue(myLambdaexpression);
      return true;
    }

    public void Execute(IDataContext context)
    {
      GetSettings(context).SetValue(myLambdaexpression, !GetSettings(context).GetValue(myLambdaexpression));
    }

    private static IContextBoundSettingsStore GetSettings([NotNull] IDataContext context)
    {
      var settingsStore = context.GetComponent<ISettingsStore>();
      // The transient binding uses the application-wide context range, so the value read and
      // toggled is the application-wide setting.
      return settingsStore.BindToContextTransient(ContextRange.ApplicationWide);
    }
  }
}
