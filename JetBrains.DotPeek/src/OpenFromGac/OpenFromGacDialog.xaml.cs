/*
 * Lets the user pick assemblies from the GAC list in a filterable grid. Constructing the dialog
 * starts a scan. Once loaded, the window follows the scanner's busy flag and content through
 * observable properties and moves each change onto the UI thread. Search-box edits rebuild the
 * name matcher, refresh the view's filter and update highlighting. Execute shows the dialog
 * modally and returns the locations of the selected items, or null on cancel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using JetBrains.Annotations;
using JetBrains.DataFlow;
using JetBrains.Text;
using JetBrains.UI.Avalon;
using JetBrains.UI.Controls.Misc;
using JetBrains.UI.TextHighlighting;
using JetBrains.UI.TreeGrid;
using JetBrains.UI.TreeGrid.Primitives;
using JetBrains.Util;

namespace JetBrains.DotPeek.OpenFromGac
{
  public partial class OpenFromGacDialog : Window
  {
    private readonly Lifetime myLifetime;
    private readonly GacScanner myGacScanner;

    private IdentifierMatcher myMatcher;
    private TextHighlighter myTextHighlighter;

    public OpenFromGacDialog(Lifetime lifetime, GacScanner gacScanner)
    {
      myLifetime = lifetime;
      myGacScanner = gacScanner;
      myGacScanner.RequestUpdate();
      InitializeComponent();
    }

    private void WindowLoaded(object sender, RoutedEventArgs e)
    {
      // Scanner properties change on a pool thread, so every UI update is posted through the
      // dispatcher.
      myGacScanner.IsUpdateActive.ForEachValue(myLifetime, (_, active) =>
      {
        Dispatcher.BeginInvoke(() =>
        {
          myBusyIndicator.Visibility = active ? Visibility.Visible : Visibility.Hidden;
          // After a scan ends, the first row is selected only if nothing is selected yet, so Enter
          // can confirm at once.
          if (active is false)
            if (myDataGrid.SelectedItem == null)
              myDataGrid.SelectedItem = myDataGrid.ItemsSource?.Cast<object>().FirstOrDefault();
        });
      });

      // Null content is skipped, so the grid is filled only once the cache or a scan has produced
      // a list.
      myGacScanner.CurrentContent.ForEachValue_NotNull(myLifetime, (_, items) =>
      {
        Dispatcher.BeginInvoke(() =>
        {
          UpdateItems(items);
        });
      });

      myDataGrid.Focus();

      mySearchBox.IsKeyboardFocusWithinChanged += (s, a) => mySearchBox.IsReadOnly =
                                                                !mySearchBox.IsKeyboardFocusWithin;

      Closed += (o, args) =>
      {
        // Removes any highlighting still applied to the grid when the window closes.
        if (myTextHighlighter != null)
          myTextHighlighter.Undo();
      };
    }

    private void UpdateItems(IEnumerable<GacScanner.GacItem> items)
    {
      // Each new list gets its own view, so the current filter is attached again.
      var collectionView = CollectionViewSource.GetDefaultView(items);
      collectionView.Filter = SearchBoxFilter;
      myDataGrid.ItemsSource = collectionView;
    }

    private bool SearchBoxFilter(object obj)
    {
      var gacItem = obj as GacScanner.GacItem;
      if (gacItem == null)
        return false;

      // No matcher means the search box is empty or blank, so every item is shown.
      if (myMatcher == null)
        return true;

      return myMatcher.Matches(gacItem.Name);
    }

    private void SearchBoxTextChanged(object sender, SearchEventArgs args)
    {
      var text = mySearchBox.Text;
      // A trailing space switches to namespace matching on the trimmed text: "System.Xml " matches
      // as a namespace "System.Xml", while "System.Xml" is a search pattern.
      if (text.IsNullOrWhitespace())
        myMatcher = null;
      else if (text.EndsWith(" "))
        myMatcher = new IdentifierMatcher(text.TrimEnd(), IdentifierMatchingStyle.Namespace);
      else
        myMatcher = new IdentifierMatcher(text, IdentifierMatchingStyle.SearchPattern);

      var view = myDataGrid.ItemsSource as ICollectionView;
      if (view != null)
        view.Refresh();

      UpdateHighlightings();
    }

    private void UpdateHighlightings()
    {
      // A matcher with a blank filter counts as no filter.
      bool anyFilters = myMatcher != null && myMatcher.Filter.IsNullOrWhitespace() is false;

      // The highlighter is created only once a filter first appears; until then there is nothing
      // to undo.
      if (anyFilters is false && myTextHighlighter == null)
        return;

      if (myTextHighlighter == null)
        myTextHighlighter = new TextHighlighter(myDataGrid);

      if (anyFilters)
        myTextHighlighter.Highlight(new IdentifierMatcherHighlightingProvider(myMatcher,
          element => element is TreeGridCell,
          element => element is TreeGridCell));
      else
        myTextHighlighter.Undo();
    }

    private void OkClicked(object sender, RoutedEventArgs e)
    {
      DialogResult = true;
    }

    [CanBeNull]
    public FileSystemPath[] Execute()
    {
      // ShowDialog returns true only after DialogResult was set by OK, Enter or double-click.
      if (ShowDialog() == true)
      {
        return myDataGrid.SelectedItems.Cast<GacScanner.GacItem>()
          .Select(x => FileSystemPath.Parse(x.Location)).ToArray();
      }
      return null;
    }

    private void DataGridPreviewKeyDown(object sender, KeyEventArgs e)
    {
      if (e.Key == Key.Return)
      {
        // Enter closes the dialog only when a row is selected; otherwise the key reaches the grid.
        if (myDataGrid.SelectedItems.Count > 0)
        {
          e.Handled = true;
          DialogResult = true;
        }
      }
    }

    private void DataGridMouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
      if (myDataGrid.SelectedItems.Count > 0)
      {
        e.Handled = true;
        DialogResult = true;
      }
    }
  }
}
