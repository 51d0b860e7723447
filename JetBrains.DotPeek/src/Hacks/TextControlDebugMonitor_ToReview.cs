/*
 * Builds a diagnostic window that shows, live, which text controls exist and which one is focused,
 * last focused, current frame or visible, plus a second window for the last focused control's
 * viewport and caret. The nested action handler fires the ShowWindow signal. The constructor
 * subscribes that signal to a CreateOrReuseWindow whose factory lambda builds the main grid. Every
 * UI value is pushed through lifetime-bound properties and bindings, so subscriptions opened for a
 * window are tied to that window's lifetime. The grid's last row holds a hyperlink that opens the
 * scrolling and caret window in the same way under a read lock.
 */
#pragma warning disable 618,612
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Interop;
using System.Windows.Data;
using System.Windows.Documents;
using ActiproSoftware.Windows.Controls.Docking;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.DataContext;
using JetBrains.ActionManagement;
using JetBrains.DataFlow;
using JetBrains.Standalone.TabWell.StdApplicationUI.Docking;
using JetBrains.TextControl;
using JetBrains.TextControl.Coords;
using JetBrains.TextControl.Scrolling;
using JetBrains.UI.ActionsRevised;
using JetBrains.UI.Application;
using JetBrains.UI.Avalon;
using JetBrains.UI.Avalon.Styling;
using JetBrains.Util;
using JetBrains.UI.Avalon.Controls;
using JetBrains.UI.Extensions;
using JetBrains.Util.Logging;

namespace JetBrains.DotPeek.Hacks
{

	/// <summary>
	/// Shell component whose only public entry point is the ShowWindow signal; all window
	/// construction is set up once, in the constructor.
	/// </summary>
	public class TextControlDebugMonitor_ToReview
	{
		/// <summary>
		/// Menu action that reaches the component through the shell's component container and fires
		/// its signal.
		/// </summary>
		[Action("Show Text Control Debug Monitor", Id = 3941)]
		public class ShowActionHandler : IExecutableAction
		{
			public void Execute(IDataContext context, DelegateExecute nextExecute)
			{
				// Firing the signal runs reusable.Show, which was subscribed in InitWindow.
				JetBrains.ReSharper.Resources.Shell.Shell.Instance.Components.Get<TextControlDebugMonitor_ToReview>().ShowWindow.Fire();
			}

			public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
			{
				// Returning true without calling nextUpdate makes the action available in every
				// context.
				return true;
			}
		}

		public readonly ISimpleSignal ShowWindow;

		public TextControlDebugMonitor_ToReview(Lifetime lifetime, [Optional] IMainWindow mainwin, ITextControlManager textControlManager, IShellLocks locks, IActiProDockingManager dockingManager)
		{
			// The signal must exist before InitWindow runs, because InitWindow advises on it.
			ShowWindow = new SimpleSignal(lifetime, "ShowWindow");
			InitWindow(lifetime, mainwin, textControlManager, locks, dockingManager);
		}

		/// <summary>
		/// Shared converter from a text control to its display name, reused by the report rows, the
		/// list label and the tooltip title.
		/// </summary>
		private static readonly IValueConverter TextControlToDisplayNameConverter = ValueConverter.Create((ITextControl textcontrol) => TextControlToDisplayName(textcontrol));

		// ReSharper disable UnusedParameter.Local

		private static UIElement InitWindow_All(Lifetime disWindow, ITextControlManager textman)
		{
			// Builds the "All Text Controls" panel: a header on top and a list filling the rest of
			// the dock panel.
			var rootpanel = new DockPanel() { Margin = new Thickness(5) };

			rootpanel.Children.Add(new TextBlock().Append(@"All Text Controls:").Dock(Dock.Top));

			var arVisibleTextControlsSorted = new ObservableCollection<ITextControl>();
			// Keeps the collection sorted by display name (current culture, case-insensitive)
			// through an insertion scan. For example, with [a.cs, c.cs] and a new B.cs, "a.cs" is
			// not greater, "c.cs" is, so the loop breaks at i = 1. If no name is greater, i equals
			// Count and the control is appended, so equal names keep their arrival order.
			textman.TextControls.AddRemove.Advise_Add(disWindow, args =>
				{
					string name = TextControlToDisplayName(args.Value);
					int i = 0;
					for (; i < arVisibleTextControlsSorted.Count; i++)
						if (string.Compare(TextControlToDisplayName(arVisibleTextControlsSorted[i]), name, StringComparison.CurrentCultureIgnoreCase) > 0)
							break;

					arVisibleTextControlsSorted.Insert(i, args.Value);
				});
			// Removal is by reference, so the display name plays no part. Both subscriptions end
			// with the window lifetime.
			textman.TextControls.AddRemove.Advise_Remove(disWindow, args =>
				{
					arVisibleTextControlsSorted.Remove(args.Value);
				});

			// With no border and the control background, the list blends into the window. Each
			// item visual comes from RenderTextControlItemTemplate, which registers its bindings
			// on the window lifetime.
			var arHeader = new ListBox()
				{
					Background = SystemColors.ControlBrush,
					BorderThickness = new Thickness(0),
					ItemsSource = arVisibleTextControlsSorted,
					ItemTemplate = new DataTemplateDelegate(() => RenderTextControlItemTemplate(disWindow, textman)),
				};

			rootpanel.Children.Add(arHeader);

			return rootpanel;
		}

		/// <summary>
		/// Adds a caption cell and a monospaced value cell that tracks the title of the docking
		/// window held in the property.
		/// </summary>
		private static void InitWindow_ReportDockingWindow(IProperty<DockingWindow> dockingWindow, string sCaption, Action<UIElement> FAddLeft, Action<UIElement> FAddRight)
		{
			FAddLeft(new TextBlock() { VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(3) }.Append(sCaption));

			var txtFocused = new TextBlock() { FontFamily = new FontFamily(@"Consolas, Lucida Console, Courier New"), VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(3) };
			FAddRight(txtFocused);

			// The binding reads the property's Value, and a null window is shown as "<NULL>".
			txtFocused.Bind(TextBlock.TextProperty, new Binding() { Source = dockingWindow, Path = new PropertyPath(@"Value"), Converter = ValueConverter.Create((DockingWindow v) => v == null ? @"<NULL>" : v.Title) });
		}

		/// <summary>
		/// Adds a caption cell and a value cell that tracks a text control property, such as
		/// focused, last focused or current frame.
		/// </summary>
		private static void InitWindow_ReportTextControl(IProperty<ITextControl> propTextControl, string sCaption, Action<UIElement> FAddLeft, Action<UIElement> FAddRight)
		{
			FAddLeft(new TextBlock() { VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(3) }.Append(sCaption));

			var txtFocused = new TextBlock() { FontFamily = new FontFamily(@"Consolas, Lucida Console, Courier New"), VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(3) };
			FAddRight(txtFocused);

			// The text turns gray when the property holds null and maroon otherwise, matching the
			// "<NULL>" text the shared converter returns for null.
			txtFocused.Bind(TextBlock.ForegroundProperty, new Binding() { Source = propTextControl, Path = new PropertyPath(@"Value"), Converter = ValueConverter.Create((ITextControl textcontrol) => textcontrol == null ? Brushes.Gray : Brushes.Maroon) });
			txtFocused.Bind(TextBlock.TextProperty, new Binding() { Source = propTextControl, Path = new PropertyPath(@"Value"), Converter = TextControlToDisplayNameConverter });
		}

		/// <summary>
		/// Returns a hyperlink that opens the scrolling and caret window built by
		/// ShowScrollingAndCaret. That window is created with no owner window and is tied to the
		/// owner window's lifetime.
		/// </summary>
		private static UIElement InitWindow_Viewport(Lifetime lifeOwnerWindow, Window winOwner, IShellLocks locks, ITextControlManager textman)
		{
			var reusable = new CreateOrReuseWindow(lifeOwnerWindow, null, (lifetime, window) => ShowScrollingAndCaret(lifetime, window, textman));

			return new TextBlock(
				new Hyperlink(new Run(@"LastFocusedTextControl Scrolling and Caret")).OnEventC(Hyperlink.ClickEvent, (_, _2) =>
					{
						// Clicking does not show the window directly. It hands reusable.Show to
						// ExecuteOrQueueReadLock under the owner window's lifetime, so the new
						// window's bindings, which read text control state, are built under the
						// shell's read lock.
						locks.ExecuteOrQueueReadLock(lifeOwnerWindow, @"LastFocusedTextControl Scrolling and Caret", reusable.Show);
					}));
		}

		/// <summary>
		/// Adds a row showing how many text controls are currently visible.
		/// </summary>
		private static void InitWindow_Visibles(Lifetime lifetime, Action<UIElement> FAddLeft, Action<UIElement> FAddRight, ITextControlManager textman)
		{
			FAddLeft(new TextBlock() { VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(3) }.Append(@"Visible Text Controls: "));

			var txtCount = new TextBlock() { FontFamily = new FontFamily(@"Consolas, Lucida Console, Courier New"), VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(3) };
			RunBindable runCount;
			FAddRight(txtCount.Append(runCount = new RunBindable()));

			var cntVisibleTextControls = textman.VisibleTextControls.CreateCount(lifetime);
			// The count is formatted with "N0" in the current culture, so 1234 shows as "1,234"
			// under an English culture.
			cntVisibleTextControls.FlowInto(lifetime, runCount.Text, cnt => cnt.ToString(@"N0"));
			// Navy marks a nonzero count and gray marks zero.
			cntVisibleTextControls.FlowInto(lifetime, runCount.GetForegroundProp(), cnt => cnt > 0 ? Brushes.Navy : Brushes.Gray);
		}

		/// <summary>
		/// Builds one list item. The item's DataContext is its text control, and four boolean
		/// properties derived from it feed both the icon and the tooltip.
		/// </summary>
		private static UIElement RenderTextControlItemTemplate(Lifetime lifetimeWindow, ITextControlManager textman)
		{
			var panel = new StackPanel() { Orientation = Orientation.Horizontal, VerticalAlignment = VerticalAlignment.Center };

			// Exposes the panel's DataContext dependency property as an ITextControl-typed
			// property. Because list items can be reused, this follows DataContext changes instead
			// of reading it once.
			var itemlt = ((IHaveUntypedProperty)DependencyPropertyWrapper.Create<object>(lifetimeWindow, panel, FrameworkElement.DataContextProperty, true)).AsUntyped.OfType<ITextControl>(lifetimeWindow);
			lifetimeWindow.Add((IDisposable)itemlt);
			var IsFocused = new Property<bool>(@"IsFocused");
			var IsVisibleOnScreen = new Property<bool>(@"IsVisibleOnScreen");
			var IsLastFocused = new Property<bool>(@"IsLastFocused");
			var IsCurrentFrame = new Property<bool>(@"IsCurrentFrame");
			// These properties are created without a lifetime, so they are added to the window
			// lifetime explicitly.
			lifetimeWindow.Add(IsFocused, IsVisibleOnScreen, IsLastFocused, IsCurrentFrame);
			// Cascading bindings resubscribe to the nested Window.IsFocused and
			// Window.IsVisibleOnScreen of whichever control is in the DataContext, with
			// PropertyBinding.False passed for the case where there is none.
			PropertyBinding.CreateCascading<ITextControl, bool, bool>(lifetimeWindow, itemlt, tc => tc.Window.IsFocused, PropertyBinding.False, IsFocused, DataFlowDirection.ToTarget);
			PropertyBinding.CreateCascading<ITextControl, bool, bool>(lifetimeWindow, itemlt, tc => tc.Window.IsVisibleOnScreen, PropertyBinding.False, IsVisibleOnScreen, DataFlowDirection.ToTarget);
			// Compares by reference with the manager's last focused and current frame controls.
			// The null check keeps an empty item from matching when the manager's value is also
			// null.
			PropertyBinding.Create2<ITextControl, ITextControl, bool>(lifetimeWindow, itemlt, textman.LastFocusedTextControl, IsLastFocused, (tcThis, tcLast) => tcThis != null && tcThis == tcLast);
			PropertyBinding.Create2<ITextControl, ITextControl, bool>(lifetimeWindow, itemlt, textman.CurrentFrameTextControl, IsCurrentFrame, (tcThis, tcFrm) => tcThis != null && tcThis == tcFrm);

			panel.Children.Add(RenderTextControlItemTemplate_Icon(lifetimeWindow, IsFocused, IsVisibleOnScreen, IsLastFocused, IsCurrentFrame));
			panel.Children.Add(RenderTextControlItemTemplate_Label(lifetimeWindow));
			panel.ToolTip = RenderTextControlItemTemplate_ToolTip(lifetimeWindow, IsFocused, IsVisibleOnScreen, IsLastFocused, IsCurrentFrame);

			return panel;
		}

		/// <summary>
		/// Builds a 16x16 status bulb from stacked ellipses: colored fill, shading overlay, then
		/// two optional rings.
		/// </summary>
		private static Grid RenderTextControlItemTemplate_Icon(Lifetime disWindow, IProperty<bool> IsFocused, IProperty<bool> IsVisibleOnScreen, IProperty<bool> IsLastFocused, IProperty<bool> IsCurrentFrame)
		{
			var res = new Grid() { Width = 16, Height = 16, VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(1) };

			var BulkColor = new Property<Brush>(disWindow, @"BulkColor");
			// Focus wins over visibility. A focused control is lime even when it is not on screen,
			// a visible one is yellow, and all others are silver.
			PropertyBinding.Create2<bool, bool, Brush>(disWindow, IsFocused, IsVisibleOnScreen, BulkColor, (foc, vis) => foc ? Brushes.Lime : vis ? Brushes.Yellow : Brushes.Silver);
			var bulk = new Ellipse();
			res.Children.Add(bulk);
			BulkColor.FlowInto(bulk, Shape.FillProperty);

			// Semi-transparent overlay whose white highlight sits up and left at (0.3, 0.3). It
			// fades to transparent at 0.1 and darkens toward half-alpha black at the rim, so it
			// shades whatever color lies beneath.
			res.Children.Add(new Ellipse() // gradient overlay bulk
				{
					Fill = new RadialGradientBrush
						{
							Center = new Point(0.5, 0.5),
							RadiusX = 1,
							RadiusY = 1,
							GradientOrigin = new Point(0.3, 0.3),
							GradientStops =
								{
									new GradientStop(Colors.White, 0),
									new GradientStop(Colors.Transparent, 0.1),
									new GradientStop(Color.FromArgb(128, 0, 0, 0), 1),
								},
						},
				});

			// A dashed green ring marks the last focused control, and a solid ring marks the
			// current frame control. Hidden rather than Collapsed keeps the grid cell sized to
			// 16x16 either way.
			var ellipseLastFocused = new Ellipse() { Fill = Brushes.Transparent, Stroke = Brushes.Green, StrokeThickness = 1, StrokeDashArray = new DoubleCollection { 3, 3 } };
			res.Children.Add(ellipseLastFocused);
			IsLastFocused.Select(disWindow, @"ToVisibility", value => value ? Visibility.Visible : Visibility.Hidden).FlowInto(disWindow, ellipseLastFocused, UIElement.VisibilityProperty);
			var ellipseCurrentFrame = new Ellipse() { Fill = Brushes.Transparent, Stroke = Brushes.Green, StrokeThickness = 1 };
			res.Children.Add(ellipseCurrentFrame);
			IsCurrentFrame.Select(disWindow, @"ToVisibility", value => value ? Visibility.Visible : Visibility.Hidden).FlowInto(disWindow, ellipseCurrentFrame, UIElement.VisibilityProperty);

			return res;
		}

		/// <summary>
		/// Both bindings have neither Source nor Path, so in WPF they bind to the DataContext
		/// itself, the item's text control.
		/// </summary>
		private static TextBlock RenderTextControlItemTemplate_Label(Lifetime disWindow)
		{
			var label = new TextBlock() { VerticalAlignment = VerticalAlignment.Center, FontFamily = new FontFamily(@"Consolas, Lucida Console, Courier New"), Margin = new Thickness(3, 0, 0, 0) };
			// IWpfTextControl instances are maroon and all other text controls are navy.
			var ConvertToColor = ValueConverter.Create((ITextControl textcontrol) => textcontrol is IWpfTextControl ? Brushes.Maroon : Brushes.Navy);
			label.Bind(TextBlock.TextProperty, new Binding() { Converter = TextControlToDisplayNameConverter, });
			label.Bind(TextBlock.ForegroundProperty, new Binding() { Converter = ConvertToColor, });
			return label;
		}

		/// <summary>
		/// The tooltip has three lines: the name in bold, the control kind in the same color scheme
		/// as the label, and a state summary.
		/// </summary>
		private static FrameworkElement RenderTextControlItemTemplate_ToolTip(Lifetime lifeWindow, IProperty<bool> IsFocused, IProperty<bool> IsVisibleOnScreen, IProperty<bool> IsLastFocused, IProperty<bool> IsCurrentFrame)
		{
			var res = new StackPanel();
			var ConvertToColor = ValueConverter.Create((ITextControl textcontrol) => textcontrol is IWpfTextControl ? Brushes.Maroon : Brushes.Navy);
			res.Children.Add(new TextBlock() { FontWeight = FontWeights.Bold, }.Bind(TextBlock.TextProperty, new Binding() { Converter = TextControlToDisplayNameConverter, }));
			res.Children.Add(new TextBlock().Bind(TextBlock.ForegroundProperty, new Binding() { Converter = ConvertToColor, })
					.Bind(TextBlock.TextProperty, new Binding() { Converter = ValueConverter.Create((ITextControl textcontrol) => textcontrol is IWpfTextControl ? @"Homebrew Text Control" : @"Visual Studio Text Control"), }));

			var ToolTipText = new Property<string>(lifeWindow, @"ToolTipText");
			// Builds the state line from the four flags. For example, focused = false, visible =
			// true, last = true and frame = false gives "Visible, Last Focused".
			PropertyBinding.Create4<bool, bool, bool, bool, string>(lifeWindow, IsFocused, IsVisibleOnScreen, IsLastFocused, IsCurrentFrame, ToolTipText,
				((foc, vis, last, frm) => (foc ? @"Focused" : vis ? @"Visible" : @"Invisible") + (last ? @", Last Focused" : @"") + (frm ? @", Current Frame" : @"")));
			var txtTooltipFocus = new TextBlock();
			res.Children.Add(txtTooltipFocus);
			ToolTipText.FlowInto(txtTooltipFocus, TextBlock.TextProperty);
			return res;
		}

		/// <summary>
		/// Fills the given window with a flow document of live readouts for the manager's last
		/// focused text control. They update as focus moves because every run is bound to
		/// LastFocusedTextControl through disWindow.
		/// </summary>
		private static void ShowScrollingAndCaret(Lifetime disWindow, Window window, ITextControlManager textman)
		{
			window.Title = @"TextControl Scrolling & Caret";
			window.Width = 300;
			window.Height = 200;
			window.Background = SystemColors.ControlBrush;
			window.ShowInTaskbar = true;
			var viewer = new FlowDocumentScrollViewer()
				{
					HorizontalScrollBarVisibility = ScrollBarVisibility.Auto,
					VerticalScrollBarVisibility = ScrollBarVisibility.Auto
				};

			var doc = new FlowDocument();
			window.Content = viewer;
			viewer.Document = doc.SetSystemFont();

			var para = doc.AddPara();
			para.Append(@"Displays the scrolling viewport are and caret position for the last focused text control.");

			Func<RunBindable> FCreateRun = () => new RunBindable()
				{
					FontFamily = new FontFamily(@"Consolas, Courier New"),
					Foreground = Brushes.Navy,
				};

			// Helper that makes a monospaced run bound to the last focused control through a
			// formatter, showing an empty string when there is no control.
			Func<Func<ITextControl, string>, RunBindable> FDoText = (FConvert => FCreateRun().BindFrom(textman.LastFocusedTextControl, disWindow, value => value != null ? FConvert(value).ToString(CultureInfo.InvariantCulture) : @""));

			para = doc.AddPara();
			para.Append(@"Last focused text control: ").Append(FDoText(tc => TextControlToDisplayName(tc)));

			var propAnchor = new Property<System.Windows.Rect>(@"Anchor");
			// ForEachValue supplies a lifetime per value (ltc), so each control's anchor rectangle
			// flows into propAnchor only while that control stays last focused. With no control
			// the anchor becomes Rect.Empty, which the run shows as an empty string.
			textman.LastFocusedTextControl.ForEachValue(disWindow, (ltc, tc) =>
				{
					if (tc == null)
					{
						propAnchor.Value = System.Windows.Rect.Empty;
						return;
					}
					tc.Window.CreateViewportAnchor(ltc).Rectangle.FlowInto(ltc, propAnchor);
				});

			para = doc.AddPara();
			para.Append(@"Viewport Anchor: ").Append(FCreateRun().BindFrom(propAnchor, disWindow, rc => rc.IsEmpty ? @"" : rc.ToString()));

			doc.AddPara().Append(@"Viewport", FontStyles.Normal, FontWeights.Bold, null);

			var propViewportRange = new Property<TextControlPosRange>(@"propViewportRange");
			disWindow.Add(propViewportRange);
			// Cascading binding from the last focused control's Scrolling.ViewportRange into
			// propViewportRange, which switches source whenever the last focused control changes.
			PropertyBinding.CreateCascading<ITextControl, TextControlPosRange, TextControlPosRange>(disWindow, textman.LastFocusedTextControl, tc => tc.Scrolling.ViewportRange, new Property<TextControlPosRange>(@"Tmp"), propViewportRange, DataFlowDirection.ToTarget);
			// Each of the rows below renders the same viewport range converted into a different
			// coordinate system. A null range renders as an empty string.
			Func<Func<TextControlPosRange, object>, RunBindable> FDoViewportRange = (FConvert => FCreateRun().BindFrom(propViewportRange, disWindow, value => value != null ? (FConvert(value).ToString()) : @""));

			para = doc.AddPara();
			para.Append(@"Range as TextControlLineColumn: ").Append(FDoViewportRange(vr => vr.ToTextControlLineColumnRangeNormalized()));
			para = doc.AddPara();
			para.Append(@"Range as DocLineColumn: ").Append(FDoViewportRange(vr => vr.ToDocLineColumnRangeNormalized()));
			para = doc.AddPara();
			para.Append(@"Range as DocOffset: ").Append(FDoViewportRange(vr => vr.ToDocRangeNormalized()));
			para = doc.AddPara();
			// The canvas and screen rows convert Start and End separately and print their
			// locations as "[start - end]".
			para.Append(@"Range as Canvas: ").Append(FDoViewportRange(vr => String.Format(@"[{0} - {1}]", vr.Start.ToCanvas().Location, vr.End.ToCanvas().Location)));
			para = doc.AddPara();
			para.Append(@"Range as Screen: ").Append(FDoViewportRange(vr => String.Format(@"[{0} - {1}]", vr.Start.ToScreen().Location, vr.End.ToScreen().Location)));

			var propViewportRect = new Property<JetBrains.TextControl.Graphics.Rect>(@"propViewportRect");
			disWindow.Add(propViewportRect);
			PropertyBinding.CreateCascading<ITextControl, JetBrains.TextControl.Graphics.Rect, JetBrains.TextControl.Graphics.Rect>(disWindow, textman.LastFocusedTextControl, tc => tc.Scrolling.ViewportRect, new Property<JetBrains.TextControl.Graphics.Rect>(@"Tmp"), propViewportRect, DataFlowDirection.ToTarget);
			// A default-valued Rect counts as no data and renders empty, so a zero-sized rectangle
			// at the origin cannot be told apart from no control.
			Func<Func<JetBrains.TextControl.Graphics.Rect, object>, RunBindable> FDoViewByRect = (FConvert => FCreateRun().BindFrom(propViewportRect, disWindow, value => (value == default(JetBrains.TextControl.Graphics.Rect)) ? @"" : (FConvert(value).ToString())));

			para = doc.AddPara();
			// Far is computed as Location + Size, the opposite corner of the viewport rectangle.
			para.Append(@"Viewport Rectangle: ").Append(FDoViewByRect(rect => String.Format(@"Near {0} Far {1} Size {2}", rect.Location, (rect.Location + rect.Size), rect.Size)));

			doc.AddPara().Append(@"Caret", FontStyles.Normal, FontWeights.Bold, null);

			var propCaretPos = new Property<ITextControlPos>(@"propViewportRange");
			disWindow.Add(propCaretPos);
			// Follows the last focused control's caret position the same way the viewport range is
			// followed.
			PropertyBinding.CreateCascading<ITextControl, ITextControlPos, ITextControlPos>(disWindow, textman.LastFocusedTextControl, tc => tc.Caret.Position, new Property<ITextControlPos>(@"Tmp"), propCaretPos, DataFlowDirection.ToTarget);
			Func<Func<ITextControlPos, object>, RunBindable> FDoCaretPos = (FConvert => FCreateRun().BindFrom(propCaretPos, disWindow, value => (value == null) ? @"" : (FConvert(value).ToString())));

			para = doc.AddPara();
			para.Append(@"Pos as TextControlLineColumn: ").Append(FDoCaretPos(pos => pos.ToTextControlLineColumn()));
			para = doc.AddPara();
			para.Append(@"Pos as DocLineColumn: ").Append(FDoCaretPos(pos => pos.ToDocLineColumn()));
			para = doc.AddPara();
			para.Append(@"Pos as DocOffsetAndVirtual: ").Append(FDoCaretPos(pos => pos.ToDocOffsetAndVirtual()));
			para = doc.AddPara();
			para.Append(@"Pos as Canvas: ").Append(FDoCaretPos(pos => pos.ToCanvas()));
			para = doc.AddPara();
			para.Append(@"Pos as Screen: ").Append(FDoCaretPos(pos => pos.ToScreen()));

			// Two fixed runs whose visibility is bound. When both range and caret are known,
			// exactly one of them is shown; when either is null, neither is shown. The test
			// converts both to document offsets, so a caret at offset 120 in a viewport covering
			// offsets 100 to 400 shows "Yes".
			var vptYes = new RunBindable(@"Yes") { Foreground = Brushes.Green, FontWeight = FontWeights.Bold };
			var vptNo = new RunBindable(@"No") { Foreground = Brushes.Red, FontWeight = FontWeights.Bold };
			PropertyBinding.Create2<TextControlPosRange, ITextControlPos, bool>(disWindow, propViewportRange, propCaretPos, vptYes.IsVisible, (range, pos) => range != null && pos != null && range.ToDocRangeNormalized().Contains(pos.ToDocOffset()));
			PropertyBinding.Create2<TextControlPosRange, ITextControlPos, bool>(disWindow, propViewportRange, propCaretPos, vptNo.IsVisible, (range, pos) => range != null && pos != null && !range.ToDocRangeNormalized().Contains(pos.ToDocOffset()));

			para = doc.AddPara();
			para.Append(@"Caret is in viewport: ").Append(vptYes).Append(vptNo);

		}

		/// <summary>
		/// Sets up the main window factory: a two-column grid with captions in an auto-width column
		/// and values in a star column, one row per report.
		/// </summary>
		private void InitWindow(Lifetime lifetime, [CanBeNull] System.Windows.Forms.IWin32Window mainwin, ITextControlManager textman, IShellLocks locks, IActiProDockingManager dockingManager)
		{
			var reusable = new CreateOrReuseWindow(lifetime, mainwin, (lifeWindow, window) =>
				{
					window.Title = @"Text Controls";
					window.Width = 300;
					window.Height = 200;
					window.Background = SystemColors.ControlBrush;
					window.ShowInTaskbar = true;
					var grid = new Grid();
					grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
					grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
					window.Content = grid;
					// Fcell places an element in the given column of the newest row. It reads
					// RowDefinitions.Count - 1 at call time, so each report call must follow its
					// RowDefinitions.Add. Adding rows in a different order would stack elements
					// into the wrong row.
					Action<UIElement, int> Fcell = (elem, col) => grid.Children.Add(elem.InGrid(col, grid.RowDefinitions.Count - 1));
					grid.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
					// The report helpers receive Fcell.BetaY(0) and Fcell.BetaY(1) as their left
					// and right cell adders.
					InitWindow_ReportTextControl(textman.FocusedTextControl, @"Focused Text Control: ", Fcell.BetaY(0), Fcell.BetaY(1));
					grid.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
					InitWindow_ReportDockingWindow(dockingManager.ActiveWindow, @"Active Docking Window: ", Fcell.BetaY(0), Fcell.BetaY(1));
					grid.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
					InitWindow_ReportTextControl(textman.LastFocusedTextControl, @"Last Focused Text Control: ", Fcell.BetaY(0), Fcell.BetaY(1));
					grid.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
					InitWindow_ReportTextControl(textman.CurrentFrameTextControl, @"Current Frame Text Control: ", Fcell.BetaY(0), Fcell.BetaY(1));
					grid.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
					InitWindow_Visibles(lifeWindow, Fcell.BetaY(0), Fcell.BetaY(1), textman);
					grid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(1, GridUnitType.Star) });
					// The list row has star height, so it takes all the remaining space, and it
					// spans every column.
					grid.Children.Add(InitWindow_All(lifeWindow, textman).InGrid(0, grid.RowDefinitions.Count - 1, grid.ColumnDefinitions.Count));
					grid.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
					// The hyperlink row is added after the list, so it sits at the bottom under
					// the list.
					grid.Children.Add(InitWindow_Viewport(lifeWindow, window, locks, textman).InGrid(0, grid.RowDefinitions.Count - 1, grid.ColumnDefinitions.Count));
				});

			// Each firing of the signal calls reusable.Show, and the subscription ends with the
			// component's lifetime.
			ShowWindow.Advise(lifetime, reusable.Show);
		}

		// ReSharper restore UnusedParameter.Local

		private static string TextControlToDisplayName([CanBeNull] ITextControl textcontrol)
		{
			// Returns "<NULL>" for no control. Otherwise it returns the document moniker, reduced
			// to the file name when it parses as a path.
			if (textcontrol == null)
				return @"<NULL>";
			var moniker = textcontrol.Document.Moniker;
			// If parsing throws, Logger.CatchIgnore keeps the failure from escaping and the full
			// moniker is returned. For a moniker such as "C:\src\Foo.cs" the result is "Foo.cs".
			Logger.CatchIgnore(() => moniker = FileSystemPath.Parse(moniker).Name);
			return moniker;
		}

	}
}
