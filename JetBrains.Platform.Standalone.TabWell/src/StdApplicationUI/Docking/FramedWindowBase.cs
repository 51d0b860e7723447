/*
 * Base wrapper that binds an Actipro docking window to a WindowFrame under its own lifetime. The
 * constructor installs a host holding a ContentPresenter as the window's content, flows an image
 * property into the window's icon, and destroys the window when the lifetime ends. Properties pass
 * title, tooltip and close ability through to the window, and DumpState writes a diagnostic
 * snapshot.
 */
using System;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using ActiproSoftware.Windows.Controls.Docking;
using JetBrains.Annotations;
using JetBrains.DataFlow;
using JetBrains.Standalone.TabWell.ToolWindowManagement;
using JetBrains.UI.WindowManagement;
using JetBrains.Util;

namespace JetBrains.Standalone.TabWell.StdApplicationUI.Docking
{
	public abstract class FramedWindowBase : UserDataHolder
	{
		/// <summary>
		/// Protected so subclasses can end the lifetime themselves, as FramedDocumentWindow does
		/// when its frame is disposed.
		/// </summary>
		protected readonly LifetimeDefinition LifetimeDefinition;
		private readonly Lifetime myLifetime;
		private readonly WindowFrame myFrame;
		private readonly DockingWindow myDockingWindow;
		private readonly IProperty<ImageSource> myImageSource = new Property<ImageSource>("FramedWindowBase.ImageSource");
		private readonly ContentPresenter myContentPresenter;

		protected FramedWindowBase([NotNull] Lifetime parentLifetime, [NotNull] DockingWindow dockingWindow, [NotNull] WindowFrame frame)
		{
			if (parentLifetime == null) throw new ArgumentNullException("parentLifetime");
			if (dockingWindow == null) throw new ArgumentNullException("dockingWindow");
			if (frame == null) throw new ArgumentNullException("frame");

			LifetimeDefinition = Lifetimes.Define(parentLifetime, "FramedWindowBase");
			myLifetime = LifetimeDefinition.Lifetime;
			myFrame = frame;
			myDockingWindow = dockingWindow;
			myContentPresenter = new ContentPresenter();
			// Content set later goes into this presenter, so the host control that wraps it stays
			// in place.
			dockingWindow.Content = new ToolWindowFrameControlHost(dockingWindow) { Child = myContentPresenter };
			// Changes to ImageSource reach the window's ImageSourceProperty until the lifetime
			// ends.
			myImageSource.FlowInto(myLifetime, dockingWindow, DockingWindow.ImageSourceProperty);

			// Ending this lifetime, including through the end of the parent lifetime, destroys the
			// docking window.
			myLifetime.AddAction(dockingWindow.Destroy);
		}

		public Lifetime Lifetime
		{
			get { return myLifetime; }
		}

		[NotNull]
		public WindowFrame Frame
		{
			get { return myFrame; }
		}

		[NotNull]
		public DockingWindow Window
		{
			get { return myDockingWindow; }
		}

		public object Content
		{
			get { return myContentPresenter.Content; }
			set { myContentPresenter.Content = value; }
		}

		[NotNull]
		public IProperty<ImageSource> ImageSource
		{
			get { return myImageSource; }
		}

		public string Title
		{
			get { return myDockingWindow.Title; }
			set { myDockingWindow.Title = value; }
		}

		public object ToolTip
		{
			get { return myDockingWindow.ToolTip; }
			set { myDockingWindow.ToolTip = value; }
		}

		public bool? CanClose
		{
			get { return myDockingWindow.CanClose; }
			set { myDockingWindow.CanClose = value; }
		}

		public void Activate(bool focus)
		{
			myDockingWindow.Activate(focus);
		}

		public void Close()
		{
			myDockingWindow.Close();
		}

		/// <summary>
		/// Writes the window name, then the indented focus, visibility, state and size; the
		/// direction relative to the workspace is added only for tool windows.
		/// </summary>
		internal void DumpState(IndentedTextWriter tw)
		{
			tw.WriteLine("ActiproToolWindow: {0}", myDockingWindow.Name);
			++tw.Indent;
			tw.WriteLine("IsFocused: {0}", myDockingWindow.IsFocused);
			tw.WriteLine("IsVisible: {0}", myDockingWindow.IsVisible);
			tw.WriteLine("State: {0}", myDockingWindow.State);
			tw.WriteLine("Size: {0}", DockSite.GetControlSize(myDockingWindow));
			var toolWindow = myDockingWindow as ToolWindow;
			if (toolWindow != null)
			{
				tw.WriteLine("Direction: {0}", toolWindow.GetDirectionRelativeToWorkspace());
			}
			--tw.Indent;
		}
	}
}
