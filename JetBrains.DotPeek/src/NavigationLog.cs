/*
 * Collects text messages in one FlowDocument and shows them in the "Pdb Access Log" tool window,
 * which an action bound to Ctrl+Alt+Y activates. Log appends one paragraph per message through the
 * shell locks, so document changes run under that mechanism rather than directly on the caller's
 * side. The document's font family and size follow the theme's dialog font for the component
 * lifetime. Each tool window instance wraps the same document in a themed scroll viewer.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using JetBrains.Application;
using JetBrains.Application.Threading;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.Components;
using JetBrains.Application.UI.ToolWindowManagement;
using JetBrains.Application.UI.UIAutomation;
using JetBrains.DataFlow;
using JetBrains.DotPeek.Resources.DotPeekThemedIcons;
using JetBrains.UI.Theming;

namespace JetBrains.DotPeek
{
    [Action("Pdb &Access Log", Icon = typeof (DotPeekThemedIcons.ViewLog), VsShortcuts = new []{ "Control+Alt+Y" }, IdeaShortcuts = new []{ "Control+Alt+Y" })]
    public class ShowNavigationLogActionHandler : ActivateToolWindowActionHandler<NavigationLogToolWindowDescriptor>
    {}

    /// <summary>
    /// Declares a floating, document-type tool window with a product-neutral id.
    /// </summary>
    [ToolWindowDescriptor(ProductNeutralId = "PdbAccessLog", Text = "Pdb Access Log", Icon = typeof(DotPeekThemedIcons.ViewLog), InitialDocking = ToolWindowInitialDocking.DockFloating, Type = ToolWindowType.Document)]
    public class NavigationLogToolWindowDescriptor : ToolWindowDescriptor
    {
        public NavigationLogToolWindowDescriptor(IApplicationHost host)
            : base(host) { }
    }

  [ShellComponent]
  public class NavigationLog
  {
    private readonly Lifetime myLifetime;
    private readonly IShellLocks myShellLocks;
    /// <summary>
    /// One document kept for the component's lifetime and handed to every tool window instance, so
    /// entries remain after the window is closed.
    /// </summary>
    private readonly FlowDocument myDocument;

    public NavigationLog(Lifetime lifetime, IUIApplication application, NavigationLogToolWindowDescriptor toolWindowDescriptor, ToolWindowManager toolWindowManager, IShellLocks shellLocks)
    {
      myLifetime = lifetime;
      myShellLocks = shellLocks;

      myDocument = new FlowDocument();
      // These bindings update the document whenever the dialog font changes, until the lifetime
      // ends.
      application.Theming.DialogFont.FlowInto(lifetime, myDocument, TextElement.FontFamilyProperty, font => font.AvalonFont.FontFamily);
      application.Theming.DialogFont.FlowInto(lifetime, myDocument, TextElement.FontSizeProperty, font => font.AvalonFont.Size);

      // The factory runs once per tool window instance and builds a new viewer over the shared
      // document.
      toolWindowManager.Classes[toolWindowDescriptor].RegisterInstance(lifetime, null, null, (instanceLt, instance) => InitToolWindow());
    }

    public void Log(string text)
    {
      myShellLocks.ExecuteOrQueue(myLifetime, "PdbAccessLog::Log", () =>
      {
        // Each entry gets a fixed size of 12, which overrides the themed document size.
        var paragraph = new Paragraph { FontSize = 12 };
        paragraph.Inlines.Add(new Run(text));
        myDocument.Blocks.Add(paragraph);
      });
    }

    private EitherControl InitToolWindow()
    {
      var docViewer = new FlowDocumentScrollViewer { Document = myDocument };
      var result = new Border { Child = docViewer };
      // Resource references rather than fixed brushes, so colors follow theme changes.
      result.SetResourceReference(Control.BackgroundProperty, AccentBrushKeys.BackgroundKey);
      docViewer.SetResourceReference(Control.ForegroundProperty, AccentBrushKeys.ForegroundKey);
      return result;
    }
  }
}
