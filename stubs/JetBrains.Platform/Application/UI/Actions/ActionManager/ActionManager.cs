// Stand-in for the platform's action manager: finds the action classes of the program's assemblies, builds the menus
// from the groups' constructors and insert points, and runs an action through its Update and Execute.
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.Application.Components;
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionsRevised.Shortcuts;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
using JetBrains.Util;
using JetBrains.Util.Logging;

namespace JetBrains.Application.UI.Actions.ActionManager
{
  [ShellComponent]
  public class ActionManager : IActionManager
  {
    private readonly ComponentContainer myShell;
    private readonly ActionShortcuts myShortcuts;
    private readonly Dictionary<ActionDef, IAction> myInstances = new Dictionary<ActionDef, IAction>();

    [NotNull] public JetBrains.Application.Threading.IShellLocks Locks => myShell.GetComponent<JetBrains.Application.Threading.IShellLocks>();

    public ActionManager([NotNull] PartCatalog catalog, [NotNull] ComponentContainer shell, [CanBeNull] DataContexts dataContexts = null,
      [CanBeNull] ActionShortcuts shortcuts = null)
    {
      myShell = shell;
      DataContexts = dataContexts ?? new DataContexts();
      myShortcuts = shortcuts ?? new ActionShortcuts();
      var types = catalog.GetClasses(typeof(IAction)).Concat(catalog.GetClassesWith(typeof(ActionAttribute)).Where(IsAction)).Distinct().ToArray();
      foreach (var type in types)
      {
        var def = Defs.GetOrAdd(type);
        myShortcuts.AddDefaults(def);
        var constructor = Constructors(type).OrderByDescending(c => c.GetParameters().Length).FirstOrDefault();
        foreach (var parameter in constructor?.GetParameters() ?? new System.Reflection.ParameterInfo[0])
          if (IsAction(parameter.ParameterType))
            def.Children.Add(parameter.ParameterType == typeof(Separator) ? new ActionDef(typeof(Separator)) : Defs.GetOrAdd(parameter.ParameterType));
      }
      foreach (var type in types)
        foreach (var face in type.GetInterfaces().Where(i => i.IsGenericType))
          Insert(Defs.GetOrAdd(type), face.GetGenericTypeDefinition(), face.GetGenericArguments());
      Logger.LogMessage(LoggingLevel.INFO, "Actions registered: {0}", types.Length);
    }

    public ActionDefs Defs { get; } = new ActionDefs();

    /// <summary>Those of the shell this manager is of; a manager of a container without them makes its own.</summary>
    public JetBrains.Application.UI.ActionsRevised.Handlers.IActionHandlers Handlers
      => myHandlers ?? (myHandlers = myShell.TryGetComponent<ActionHandlers>() ?? new ActionHandlers(this));

    private ActionHandlers myHandlers;

    /// <summary>
    /// An action class; one whose base class does not load (built on WPF where WPF is missing) is known by its
    /// [Action] attribute and its interfaces, which load without it.
    /// </summary>
    private static System.Reflection.ConstructorInfo[] Constructors(Type type)
    {
      try { return type.GetConstructors(); }
      catch (TypeLoadException) { return new System.Reflection.ConstructorInfo[0]; }
    }

    private static bool IsAction(Type type)
      => PartCatalog.IsAssignableFrom(typeof(IAction), type)
         || type.GetCustomAttributes(typeof(ActionAttribute), false).Length > 0 && type.GetInterfaces().Contains(typeof(IAction));

    public IActionShortcuts Shortcuts => myShortcuts;

    public DataContexts DataContexts { get; }

    /// <summary>
    /// An insert point puts the action into a group: first, last, or beside an anchor (last when the anchor is not there);
    /// an action that the group lists already stays where the group lists it.
    /// </summary>
    private void Insert(ActionDef def, Type insertPoint, Type[] arguments)
    {
      var children = Defs.GetOrAdd(arguments[0]).Children;
      if (children.Contains(def)) return;
      var anchor = arguments.Length > 1 ? children.FindIndex(c => c.ActionType == arguments[1]) : -1;
      if (insertPoint == typeof(IInsertFirst<>)) children.Insert(0, def);
      else if (insertPoint == typeof(IInsertLast<>)) children.Add(def);
      else if (insertPoint == typeof(IInsertBefore<,>)) children.Insert(anchor < 0 ? children.Count : anchor, def);
      else if (insertPoint == typeof(IInsertAfter<,>)) children.Insert(anchor < 0 ? children.Count : anchor + 1, def);
    }

    /// <summary>
    /// Runs the action when its Update allows it; false when neither it nor a handler of its id is executable, or Update refuses.
    /// A failure of the action is logged (reported), and does not reach the menu, key or loop that ran it.
    /// </summary>
    public bool ExecuteActionIfAvailable([NotNull] ActionDef def, [NotNull] IDataContext context)
    {
      // An item that the platform leaves to a handler runs the older API's handler of its id (the handler's class name).
      if (!def.IsExecutable) def = Defs.GetAllActionDefs().OfType<ActionDef>().FirstOrDefault(d => d.IsExecutable && d.ActionId == def.ActionId) ?? def;
      if (!def.IsExecutable) return false;
      var action = GetAction(def);
      Action execute;
      if (action is ICheckableAction checkable)
      {
        if (!checkable.Update(context, new CheckedActionPresentation { Text = def.Text })) return false;
        execute = () => checkable.Execute(context);
      }
      else
      {
        var executable = ((ActionHandlers) Handlers).TryGetHandler(def) ?? (IExecutableAction) action;
        if (!executable.Update(context, new ActionPresentation { Text = def.Text }, () => false)) return false;
        execute = () => executable.Execute(context, () => { });
      }
      try { execute(); }
      catch (Exception ex) { Logger.LogException("Action " + def.ActionId + " failed", ex); }
      return true;
    }

    /// <summary>The instance of the action, made the first time it is asked for.</summary>
    [NotNull]
    internal IAction GetAction([NotNull] ActionDef def)
    {
      lock (myInstances)
      {
        if (!myInstances.TryGetValue(def, out var action))
          myInstances[def] = action = (IAction) myShell.CreateInstance(def.ActionType);
        return action;
      }
    }
  }
}
