/*
 * Builds the content control for an assembly property page as a read-only grid.
 * AssemblyPropertyPageBase creates a TreeListView, has the subclass add columns, and binds rows
 * that the subclass supplies as dependency objects. BinaryStructAssemblyPropertyPageBase reads the
 * assembly file, picks one of three GetBinaryStruct overloads depending on how well the image
 * parses, and wraps each binary row in a BinaryStructRowObject. That object's dependency
 * properties are what the column bindings read.
 */
using System.Windows;
using System.Windows.Controls;
using JetBrains.Annotations;
using JetBrains.DataFlow;
using JetBrains.Metadata.Reader.API;
using JetBrains.Metadata.Utils;
using JetBrains.Metadata.Utils.PE;
using JetBrains.UI.Controls.TreeListView;
using JetBrains.UI.CrossFramework;
using JetBrains.UI.Extensions;
using JetBrains.Util;
using DataTemplate = System.Windows.DataTemplate;

namespace JetBrains.DotPeek.AssemblyProperties.Pages
{
	public abstract class AssemblyPropertyPageBase : IAssemblyPropertyPage
	{
		/// <summary>
		/// AddColumns runs before the rows are assigned, so the columns exist when the ItemsSource
		/// is bound. The TreeListView is returned through EitherControl's conversion from a WPF
		/// control.
		/// </summary>
		public EitherControl CreatePresentation(Lifetime lifetime, IAssemblyLocation location)
		{
			var treeListView = new TreeListView
			{
				AutoSizeColumns = true,
				AllowMultiselect = false
			};
			AddColumns(treeListView.Columns);

			var descriptors = GetData(lifetime, location);
			treeListView.ItemsSource = descriptors;
			return treeListView;
		}

		protected abstract System.Windows.DependencyObject[] GetData(Lifetime lifetime, IAssemblyLocation location);

		protected abstract void AddColumns(GridViewColumnCollection columns);

		/// <summary>
		/// Each cell is a borderless read-only TextBox bound to the given dependency property of
		/// the row object, so the value can be selected and copied but not edited.
		/// </summary>
		protected static TreeListViewColumn CreateColumn(string name, double width, DependencyProperty property)
		{
			return new TreeListViewColumn
			{
				Header = name,
				Width = width,
				CellTemplate = new DataTemplateDelegate(() =>
				{
					var textbox = new TextBox
					{
						IsReadOnly = true,
						BorderThickness = new Thickness(0.0)
					};
					textbox.Bind(TextBox.TextProperty, new System.Windows.Data.Binding {Path = new System.Windows.PropertyPath(property)});
					return textbox;
				})
			};
		}
	}

	public abstract class PropertyGridAssemblyPropertyPageBase : AssemblyPropertyPageBase
	{
		protected override void AddColumns(GridViewColumnCollection columns)
		{
			columns.Add(CreateColumn("Property", 80, ProperyValueData.PropertyNameProperty));
			columns.Add(CreateColumn("Value", 400, ProperyValueData.ValueProperty));
		}
	}

	public abstract class BinaryStructAssemblyPropertyPageBase : AssemblyPropertyPageBase
	{
		[CanBeNull]
		protected abstract JetBrains.ReSharper.ExternalSources.MetadataContent.BinaryStruct GetBinaryStruct(PEFile peFile);

		[CanBeNull]
		protected virtual JetBrains.ReSharper.ExternalSources.MetadataContent.BinaryStruct GetBinaryStruct(CliImage cliImage)
		{
			return null;
		}

		[CanBeNull]
		protected virtual JetBrains.ReSharper.ExternalSources.MetadataContent.BinaryStruct GetBinaryStruct([NotNull] IAssemblyLocation location)
		{
			return null;
		}

		/// <summary>
		/// Picks one source of rows. A valid PE file uses the abstract PEFile overload, which every
		/// subclass must implement. An image that is a valid CLI image but not a valid PE file uses
		/// the CliImage overload. Anything else falls back to the location overload, which re-reads
		/// the file. Both of the last two return null unless overridden.
		/// </summary>
		protected override System.Windows.DependencyObject[] GetData(Lifetime lifetime, IAssemblyLocation location)
		{
			return location.ReadStream(stream =>
			{
				var cliImage = PEFileEx.ReadCliImage(new StreamBinaryReader(stream));

                var binaryStruct = cliImage is PEFile peFile && peFile.IsValid ? GetBinaryStruct(peFile)
					: cliImage.IsValidCliImage ? GetBinaryStruct(cliImage)
					: GetBinaryStruct(location);

				// A null struct gives an empty array, so the page shows headers and no rows.
				if (binaryStruct == null)
					return EmptyArray<System.Windows.DependencyObject>.Instance;

				var rows = binaryStruct.Rows;
				var rowObjects = new System.Windows.DependencyObject[rows.Length];
				for (int i = 0; i < rows.Length; i++)
					rowObjects[i] = new BinaryStructRowObject(rows[i]);

				return rowObjects;
			});
		}

		protected override void AddColumns(GridViewColumnCollection columns)
		{
			columns.Add(CreateColumn("Field", 150.0, BinaryStructRowObject.PropertyNameProperty));
			columns.Add(CreateColumn("Type", 80.0, BinaryStructRowObject.RowTypeNameProperty));
			columns.Add(CreateColumn("Offset", 80.0, BinaryStructRowObject.OffsetProperty));
			columns.Add(CreateColumn("Value", 100.0, BinaryStructRowObject.ValueProperty));
			columns.Add(CreateColumn("Description", 400.0, BinaryStructRowObject.DescriptionProperty));
		}
	}

	/// <summary>
	/// Holds one row of a binary structure as dependency properties that the grid cells bind to by
	/// property path. Each registered name matches its CLR property, for example
	/// RowTypeNameProperty is registered as "RowType".
	/// </summary>
	public class BinaryStructRowObject : System.Windows.DependencyObject
	{
		public static readonly DependencyProperty PropertyNameProperty = DependencyProperty.Register("PropertyName", typeof (string), typeof (BinaryStructRowObject), new PropertyMetadata(null));
		public static readonly DependencyProperty RowTypeNameProperty = DependencyProperty.Register("RowType", typeof(string), typeof(BinaryStructRowObject), new PropertyMetadata(null));
		public static readonly DependencyProperty OffsetProperty = DependencyProperty.Register("Offset", typeof(string), typeof(BinaryStructRowObject), new PropertyMetadata(null));
		public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(object), typeof(BinaryStructRowObject), new PropertyMetadata(null));
		public static readonly DependencyProperty DescriptionProperty = DependencyProperty.Register("Description", typeof(string), typeof(BinaryStructRowObject), new PropertyMetadata(null));

		public BinaryStructRowObject([NotNull] JetBrains.ReSharper.ExternalSources.MetadataContent.BinaryStructRow row)
		{
			if (row == null)
				throw new System.ArgumentNullException(nameof(row));
			PropertyName = row.Name;
			RowType = row.Type;
			// X4 sets a minimum of four hex digits. An offset of 60 becomes "0x003C", and 0x12345
			// stays "0x12345".
			Offset = string.Format("0x{0:X4}", row.Offset);
			Value = JetBrains.ReSharper.ExternalSources.MetadataTree.Presenters.PresentationUtil.GetBinaryStructRowValuePresentation(row);
			// A missing description becomes an empty string rather than null.
			Description = JetBrains.ReSharper.ExternalSources.MetadataTree.Presenters.PresentationUtil.TryPresentDescription(row) ?? string.Empty;
		}

		public string PropertyName
		{
			get { return (string) GetValue(PropertyNameProperty); }
			set { SetValue(PropertyNameProperty, value); }
		}

		public string RowType
		{
			get { return (string) GetValue(RowTypeNameProperty); }
			set { SetValue(RowTypeNameProperty, value); }
		}

		public string Offset
		{
			get { return (string) GetValue(OffsetProperty); }
			set { SetValue(OffsetProperty, value); }
		}

		public object Value
		{
			get { return GetValue(ValueProperty); }
			set { SetValue(ValueProperty, value); }
		}

		public string Description
		{
			get { return (string)GetValue(DescriptionProperty); }
			set { SetValue(DescriptionProperty, value); }
		}
	}
}
