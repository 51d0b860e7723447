/*
 * Hosts a dockable Process Explorer tool window whose panel stacks an action bar, a search box and
 * a tree grid of process items, and exposes the grid's selection to the action system. The action
 * handler activates the tool window through its descriptor. The panel registers its data rules and
 * context menu only for the lifetime it was given, so both are removed when that lifetime ends.
 * Typing in the search box rebuilds a matcher that both filters the grid and highlights the
 * matched text in its cells.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.DataContext;
using JetBrains.DataFlow;
using JetBrains.DotPeek.ProcessExplorer.Actions;
using JetBrains.DotPeek.Resources;
using JetBrains.Text;
using JetBrains.Threading;
using JetBrains.UI.ActionsRevised;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.UI.ActionSystem.ActionBar;
using JetBrains.DotPeekCommon.Resources;
using JetBrains.UI.Avalon;
using JetBrains.UI.Avalon.DataContext;
using JetBrains.UI.Controls.Misc;
using JetBrains.UI.CrossFramework;
using JetBrains.UI.TextHighlighting;
using JetBrains.UI.ToolWindowManagement;
using JetBrains.UI.TreeGrid;
using JetBrains.UI.Avalon.Controls;
using JetBrains.Util;

namespace JetBrains.DotPeek.ProcessExplorer
{
  [ToolWindowDescriptor(
    Type = ToolWindowType.Tool,
    Text = "Process Explorer",
    Icon = typeof(DotPeekThemedIcons.ProcessExplorer),
    InitialDocking = ToolWindowInitialDocking.Right,
    ProductNeutralId = "ProcessExplorer"
    )]
  public class ProcessExplorerToolWindowDescriptor : ToolWindowDescriptor
  {
    public ProcessExplorerToolWindowDescriptor(IApplicationHost host) : base(host)
    {
    }
  }

  [Action("Process E&xplorer", Id = 3792, Icon = typeof(DotPeekThemedIcons.ProcessExplorer))]
  public class ShowProcessExplorerActionHandler : ActivateToolWindowActionHandler<ProcessExplorerToolWindowDescriptor>
  {
  }

  public class ProcessExplorerPanel : Grid, IDataRuleProvider
  {
    public static readonly DataConstant<IProcessTreeItem> ProcessTreeCurrentItem = new DataConstant<IProcessTreeItem>("ProcessTreeCurrentItem");
    public static readonly DataConstant<IList<IProcessTreeItem>> ProcessTreeSelectedItems = new DataConstant<IList<IProcessTreeItem>>("ProcessTreeSelectedItems");
    private readonly Lifetime myLifetime;
    private readonly ProcessExplorerTreeGridView myTreeGrid;
    private SearchTextBox mySearchTextBox;
    private IdentifierMatcher myMatcher;
    private TextHighlighter myTextHighlighter;

    /// <summary>
    /// The tree grid is created before the search box because the search box listens for keys on
    /// that grid. Rows are added in order: the action bar and the search box take their natural
    /// height, and the grid gets "*" to fill the rest.
    /// </summary>
    public ProcessExplorerPanel(Lifetime lifetime, IActionBarManager actionBarManager, IEnumerable<IProcessTreeItem> processes, Func<UIElement, UIElement> getActionBar)
    {
      myLifetime = lifetime;
      myTreeGrid = new ProcessExplorerTreeGridView(processes);
      myTreeGrid.IsAsynchronious = false;
      this.AddRowChild(null, getActionBar(this));
      this.AddRowChild(null, CreateSearchTextBox(myLifetime));
      this.AddRowChild("*", myTreeGrid);

      GetDataRulesEventArgs.GetDataRulesEventHandler dataRulesHandler = (sender, args) =>
      {
        // Handled is kept false so this handler does not mark the event as consumed while it adds
        // this panel's rules.
        args.Handled = false;
        args.DataRules.AddRange(GetDataRules());
      };

      myLifetime.AddBracket(
        () => this.AddHandler(GetDataRulesEventArgs.GetDataRulesEvent, dataRulesHandler),
        () => RemoveHandler(GetDataRulesEventArgs.GetDataRulesEvent, dataRulesHandler)
      );

      // it doesnt matter which actionbar is passed, cause all actionbars have same group
      // and context actions for tree items ONLY takes from action group id.
      actionBarManager.AttachPopupMenuToAvalonElement_AutomaticScoping(myLifetime, this, actionBarManager.ActionManager.Defs.GetActionDef<ProcessExplorerContextMenuActionGroup>().ActionId, actionBarManager.ActionManager.Locks);
    }

    /// <summary>
    /// Each rule is evaluated when the context is queried. The current item is null when the
    /// selection is not an IProcessTreeItem, and the list keeps only selected items of that type,
    /// copied at query time.
    /// </summary>
    public IEnumerable<IDataRule> GetDataRules()
    {
      return DataRules
        .AddRule(
          "ProcessExplorerPanel->IProcessTreeItem",
          ProcessTreeCurrentItem,
          ctx => myTreeGrid.SelectedItem as IProcessTreeItem)
        .AddRule(
          "ProcessExplorerPanel->IList<IProcessTreeItem>",
          ProcessTreeSelectedItems,
          ctx => myTreeGrid.SelectedItems.OfType<IProcessTreeItem>().ToList());
    }

    [CanBeNull]
    public IProcessTreeItem GetSelectedItem()
    {
      return myTreeGrid.SelectedItem as IProcessTreeItem;
    }

    /// <summary>
    /// Sets both selection and focus so that keyboard navigation starts from the item. Passing null
    /// clears them without scrolling.
    /// </summary>
    public void SetSelectedItem([CanBeNull] IProcessTreeItem item)
    {
      myTreeGrid.SelectedItem = item;
      myTreeGrid.FocusedItem = item;
      if (item != null)
        myTreeGrid.BringIntoView(item);
    }

    /// <summary>
    /// Stores the box in a field because OnSearch reads its text. The Search subscription lasts
    /// only as long as the given lifetime.
    /// </summary>
    private SearchTextBox CreateSearchTextBox(Lifetime lifetime)
    {
      mySearchTextBox = new SearchTextBox { ListenKeyboardOn = myTreeGrid };
      lifetime.AddBracket(
        () => mySearchTextBox.Search += OnSearch,
        () => mySearchTextBox.Search -= OnSearch);
      mySearchTextBox.AutoHide = false;
      return mySearchTextBox;
    }

    /// <summary>
    /// A blank value gives a null matcher, so every node passes. "foo " with a trailing space is
    /// trimmed to "foo" and matched algorithmically, while "foo" without it is matched as a
    /// substring.
    /// </summary>
    private void OnSearch(object s, SearchEventArgs args)
    {
      string value = mySearchTextBox.Text;
      myMatcher = value.IsNullOrWhitespace() ? null
        : value.EndsWith(" ") // end with space -> workaround to complete search-string
          ? new IdentifierMatcher(value.TrimEnd(), IdentifierMatchingStyle.Algorithmic)
          : new IdentifierMatcher(value, IdentifierMatchingStyle.Substring);

      // The filter reads myMatcher when it runs, not when it is created. A match on either the
      // name or the path column is enough. Nodes that do not match return null rather than false,
      // so they are not rejected outright.
      myTreeGrid.Filter = new DelegateItemFilter<IProcessTreeItem>(node =>
      {
        if (myMatcher == null)
          return true;
        if (node.NameColumn != null && myMatcher.Matches(node.NameColumn.RichText.ToString(false)) ||
            node.PathColumn != null && myMatcher.Matches(node.PathColumn.RichText.ToString(false)))
          return true;
        return null; // unsure
      });

      bool useMatcher = myMatcher != null && !myMatcher.Filter.IsNullOrWhitespace();
      // No highlighter is created until a search first needs one. After that, a blank search calls
      // Undo to clear the previous highlighting instead of leaving it in place.
      if (!useMatcher && myTextHighlighter == null)
        return; // nothing to highlight
      if (myTextHighlighter == null)
        myTextHighlighter = new TextHighlighter(myLifetime, myTreeGrid);
      if (useMatcher)
        myTextHighlighter.Highlight(new IdentifierMatcherHighlightingProvider(
          myMatcher,
          element => element is TreeGridCell,
          element => element is TreeGridCell));
      else myTextHighlighter.Undo();
    }
  }
}
