/*
 * Supplies the shared view for all property pages. CreatePresentation builds a single-select tree
 * list view, gets its columns from the subclass through AddColumns and its rows through GetData,
 * and returns the finished view. Each column made by CreateColumn shows one dependency property of
 * the row objects in a borderless read-only text box, so cell text can be selected but not edited.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using JetBrains.Application.UI.Actions.ActionManager;
using JetBrains.Application.UI.ActionsRevised;
using JetBrains.Application.UI.UIAutomation;
using JetBrains.DataFlow;
using JetBrains.DocumentModel;
using JetBrains.ReSharper.ExternalSources.MetadataTree;
using JetBrains.UI.Controls;
using JetBrains.ReSharper.Resources.Shell;
using JetBrains.UI.Controls.ControlTemplates.Caching;
using JetBrains.UI.Controls.TreeListView;
using JetBrains.UI.Extensions;
using JetBrains.UI.Icons;
using JetBrains.UI.RichText;
using JetBrains.UI.Utils;
using JetBrains.Util;
using JetBrains.Util.DataStructures;
using JetBrains.Util.DataStructures.Collections;
using JetBrains.Util.Dotnet.TargetFrameworkIds;

namespace JetBrains.DotPeek.AssemblyProperties.Pages
{
  public abstract class AssemblyPropertyPageBase : IAssemblyPropertyPage
  {
    #region IAssemblyPropertyPage

    /// <summary>
    /// Columns are added before ItemsSource is set. GetData runs synchronously here, so any file
    /// reading it does happens while the view is being built.
    /// </summary>
    public EitherControl CreatePresentation(Lifetime lifetime, FileSystemPath peFileLocation)
    {
      var listView = new TreeListView {AutoSizeColumns = true, AllowMultiselect = false};
      AddColumns(listView.Columns);
      listView.ItemsSource = GetData(lifetime, peFileLocation);
      return listView;
    }

    #endregion

    protected static TreeListViewColumn CreateColumn(string name, double width, DependencyProperty property)
    {
      var column = new TreeListViewColumn
      {
        Header = name,
        Width = width,
        CellTemplate = new DataTemplateDelegate(() =>
        {
          // The binding names only a property and no source, so it resolves against the row object
          // the cell shows. That property must be registered on the row's type, or the cell stays
          // empty.
          var textBox = new TextBox {IsReadOnly = true, BorderThickness = new Thickness(0)};
          textBox.Bind(TextBox.TextProperty, new Binding {Path = new PropertyPath(property)});
          return textBox;
        })
      };
      return column;
    }

    protected abstract DependencyObject[] GetData(Lifetime lifetime, FileSystemPath peFileLocation);
    protected abstract void AddColumns(GridViewColumnCollection columns);
  }
}
