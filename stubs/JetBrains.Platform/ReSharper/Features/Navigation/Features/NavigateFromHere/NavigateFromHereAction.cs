// Stand-in for the platform's "Navigate To" action: the items that the shell's navigate-from-here providers offer for the context,
// in a popup menu (where WPF loads) at the mouse that runs the one chosen.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using JetBrains.Annotations;
using JetBrains.Application.DataContext;
using JetBrains.Application.Environment;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.ReSharper.Feature.Services.Navigation.ContextNavigation;
using JetBrains.UI.ActionSystem.ActionBar;

namespace JetBrains.ReSharper.Features.Navigation.Features.NavigateFromHere
{
  [Action("Navigate To")]
  public class NavigateFromHereAction : IExecutableAction
  {
    private readonly IEnumerable<INavigateFromHereProvider> myProviders;

    public NavigateFromHereAction([NotNull] IEnumerable<INavigateFromHereProvider> providers)
    {
      myProviders = providers;
    }

    [NotNull] public IList<ContextNavigation> GetItems([NotNull] IDataContext context) => myProviders.SelectMany(provider => provider.CreateWorkflow(context)).ToList();

    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate) => GetItems(context).Any();

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      if (WpfHost.Loads) ShowMenu(GetItems(context));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void ShowMenu([NotNull] IEnumerable<ContextNavigation> items)
      => ActionBarItems.ShowAtMouse(items.Select(item => new KeyValuePair<string, Action>(item.Text, item.Execute)));
  }
}
