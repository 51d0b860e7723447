/*
 * Turns one structure parsed from a file into table rows. GetData parses the file as a PE file,
 * lets the subclass choose a structure, and wraps each row in a BinaryStructRowObject for the five
 * columns that AddColumns sets up. Subclasses must override the PEFile overload. The path overload
 * is a fallback for files that don't parse as PE, and it returns null unless overridden.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using JetBrains.Annotations;
using JetBrains.Application.Progress;
using JetBrains.Application.UI.Actions.ActionManager;
using JetBrains.Application.UI.ActionsRevised;
using JetBrains.DataFlow;
using JetBrains.DocumentManagers;
using JetBrains.DocumentModel;
using JetBrains.Metadata.Utils.PE;
using JetBrains.ReSharper.ExternalSources.MetadataTree;
using JetBrains.ReSharper.ExternalSources.MetadataTree.NodePresenters;
using JetBrains.ReSharper.Resources.Shell;
using JetBrains.UI.Controls;
using JetBrains.UI.Extensions;
using JetBrains.UI.Resources;
using JetBrains.Util;
using JetBrains.Util.Dotnet.TargetFrameworkIds;

namespace JetBrains.DotPeek.AssemblyProperties.Pages
{
  public abstract class BinaryStructAssemblyPropertyPageBase : AssemblyPropertyPageBase
  {
    [CanBeNull]
    protected abstract BinaryStruct GetBinaryStruct([NotNull] PEFile peFile);

    [CanBeNull]
    protected virtual BinaryStruct GetBinaryStruct([NotNull] FileSystemPath file)
    {
      return null;
    }

    protected override DependencyObject[] GetData(Lifetime lifetime, FileSystemPath peFileLocation)
    {
      return peFileLocation.ReadStream(stream =>
        {
          var peFile = new PEFile(new Metadata.Utils.StreamBinaryReader(stream));
          // An invalid PE file is not rejected outright; it goes to the path overload, which only
          // the metadata header page overrides here.
          var binaryStruct = peFile.IsValid ? GetBinaryStruct(peFile) : GetBinaryStruct(peFileLocation);

          // A null structure gives an empty table, not an error.
          if (binaryStruct == null)
            return EmptyArray<DependencyObject>.Instance;

          var rows = binaryStruct.Rows;
          // Each row is wrapped one to one, so the table keeps the row order of the structure.
          var data = new DependencyObject[rows.Length];
          for (int i = 0; i < rows.Length; i++)
            data[i] = new BinaryStructRowObject(rows[i]);

          return data;
        });
    }

    /// <summary>
    /// Each column binds one BinaryStructRowObject property, so a new column needs a matching
    /// dependency property on that class. Widths are in WPF device-independent units.
    /// </summary>
    protected override void AddColumns(GridViewColumnCollection columns)
    {
      columns.Add(CreateColumn("Field", 150, BinaryStructRowObject.PropertyNameProperty));
      columns.Add(CreateColumn("Type", 80, BinaryStructRowObject.RowTypeNameProperty));
      columns.Add(CreateColumn("Offset", 80, BinaryStructRowObject.OffsetProperty));
      columns.Add(CreateColumn("Value", 100, BinaryStructRowObject.ValueProperty));
      columns.Add(CreateColumn("Description", 400, BinaryStructRowObject.DescriptionProperty));
    }
  }
}
