// Stand-in for the platform's dialog of advanced symbol options: it edits the folder substitutions. The stand-in's dialog, where WPF loads,
// is a plain WPF window of them as rows (a folder, the folder that replaces it) that are edited, added at the foot and removed; OK hands
// on the rows that name a folder (the last row of a folder named twice), Cancel nothing.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.Environment;
using JetBrains.ReSharper.Feature.Services.ExternalSources.Pdb;

namespace JetBrains.ReSharper.ExternalSources.Pdb
{
  public interface IPdbAdvancedOptionsDialogExecutor
  {
    void ShowDialog([NotNull] IList<FolderSubstitution> folderSubstitutions, [NotNull] Action<IList<FolderSubstitution>> onOk);
  }

  [ShellComponent]
  public class PdbAdvancedOptionsDialogExecutor : IPdbAdvancedOptionsDialogExecutor
  {
    public void ShowDialog(IList<FolderSubstitution> folderSubstitutions, Action<IList<FolderSubstitution>> onOk)
    {
      if (WpfHost.Loads) Edit(folderSubstitutions, onOk);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Edit(IList<FolderSubstitution> folderSubstitutions, Action<IList<FolderSubstitution>> onOk)
    {
      var rows = new ObservableCollection<Row>(folderSubstitutions.Select(s => new Row { Folder = s.Folder, Replacement = s.Replacement }));
      var grid = new DataGrid { ItemsSource = rows, AutoGenerateColumns = false, CanUserAddRows = true, CanUserDeleteRows = true };
      grid.Columns.Add(new DataGridTextColumn { Header = "Folder", Binding = new Binding(nameof(Row.Folder)), Width = new DataGridLength(1, DataGridLengthUnitType.Star) });
      grid.Columns.Add(new DataGridTextColumn { Header = "Replacing folder", Binding = new Binding(nameof(Row.Replacement)), Width = new DataGridLength(1, DataGridLengthUnitType.Star) });
      var remove = new Button { Content = "Remove", Command = DataGrid.DeleteCommand, CommandTarget = grid, Width = 80, Margin = new Thickness(0, 0, 8, 0) };
      var ok = new Button { Content = "OK", IsDefault = true, Width = 80, Margin = new Thickness(0, 0, 8, 0) };
      var cancel = new Button { Content = "Cancel", IsCancel = true, Width = 80 };
      var buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(0, 8, 0, 0), Children = { remove, ok, cancel } };
      DockPanel.SetDock(buttons, Dock.Bottom);
      var window = new Window
      {
        Title = "Advanced Symbols Options", Width = 600, Height = 320, ShowInTaskbar = false, WindowStartupLocation = WindowStartupLocation.CenterOwner,
        Owner = System.Windows.Application.Current?.Windows.OfType<Window>().FirstOrDefault(w => w.IsActive),
        Content = new DockPanel { Margin = new Thickness(8), Children = { buttons, grid } }
      };
      ok.Click += (sender, args) =>
      {
        if (grid.CommitEdit(DataGridEditingUnit.Row, true)) window.DialogResult = true;
      };
      if (window.ShowDialog() == true)
        onOk(rows.Where(r => !string.IsNullOrWhiteSpace(r.Folder)).GroupBy(r => r.Folder).Select(g => new FolderSubstitution(g.Key, g.Last().Replacement ?? "")).ToList());
    }

    /// <summary>A row of the dialog, as its grid edits it.</summary>
    private class Row
    {
      public string Folder { get; set; }
      public string Replacement { get; set; }
    }
  }
}
