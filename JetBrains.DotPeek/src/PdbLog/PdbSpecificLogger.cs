/*
 * Extends the default PDB logger so each failure and information message is also formatted and
 * appended, on the UI thread, to an observable list. A tool window renders that list; it is opened
 * by an action bound to Control+Alt+Y. The window's view builds a themed flow document and appends
 * one paragraph per added entry, scrolling to the end. The view reaches the logger through the
 * automation record named as the descriptor's first-instance automation.
 */
using System;
using System.Windows.Documents;
using JetBrains.Application;
using JetBrains.Application.Parts;
using JetBrains.Application.UI.Components;
using JetBrains.Application.UI.Components.Fonts;
using JetBrains.Application.UI.UIAutomation;
using JetBrains.Application.UI.Automation;
using JetBrains.UI.ToolWindowManagement;
using JetBrains.DataFlow;
using JetBrains.DotPeek.Resources;
using JetBrains.Threading;
using JetBrains.DotPeekCommon.Resources;
using JetBrains.Symbols;
using JetBrains.UI.Theming;
using System.Windows.Controls;
using JetBrains.Application.Threading;
using JetBrains.Application.UI.ActionsRevised.Menu;
using ViewAttribute = JetBrains.Application.UI.Automation.ViewAttribute;

namespace JetBrains.DotPeek.PdbLog;

[ShellComponent(Instantiation.DemandAnyThreadSafe)]
public class PdbSpecificLogger : DefaultPdbSpecificLogger
{
  private readonly Lifetime myLifetime;
  private readonly IThreading myThreading;
  /// <summary>
  /// The field is public so the view can subscribe to additions, and this class only ever adds
  /// entries to it.
  /// </summary>
  public readonly IListEvents<string> LogEntries;

  public PdbSpecificLogger(Lifetime myLifetime, IThreading myThreading)
  {
    this.myLifetime = myLifetime;
    this.myThreading = myThreading;
    LogEntries = new ListEvents<string>(nameof(LogEntries));
  }

  public override void LogFailure(string format, params object[] args)
  {
    // Base logging runs first, and then the same message is queued for the window.
    base.LogFailure(format, args);

    LogCore(format, args);
  }

  public override void LogInformation(string format, params object[] args)
  {
    base.LogInformation(format, args);

    LogCore(format, args);
  }

  /// <summary>
  /// Formatting runs inside the dispatched action, so the arguments are turned into text later on
  /// the UI thread, and the dispatch is tied to myLifetime.
  /// </summary>
  private void LogCore(string format, object[] args) =>
    myThreading.Dispatcher.BeginInvoke(
      myLifetime,
      "AddLogEntryOnMainThread",
      () => LogEntries.Add(string.Format(format, args)));
}

[Action(typeof(Strings), "PdbAccessLogActionText", Icon = typeof(DotPeekThemedIcons.ViewLog), VsShortcuts = ["Control+Alt+Y"], IdeaShortcuts = ["Control+Alt+Y"])]
public class ShowPdbNavigationLogAction : ActivateToolWindowActionHandler<PdbNavigationLogToolWindowDescriptor>;

[ToolWindowDescriptor(Instantiation.DemandAnyThreadSafe,
  ProductNeutralId = "PdbAccessLog",
  ResourceType = typeof(Strings),
  TextResourceName = "PdbAccessLog_Text",
  Icon = typeof(DotPeekThemedIcons.ViewLog),
  Type = ToolWindowType.Tool,
  InitialDocking = ToolWindowInitialDocking.Docked | ToolWindowInitialDocking.BottomLeft,
  FirstInstanceAutomation = typeof(PdbNavigationLogToolWindowContent)
)]
public class PdbNavigationLogToolWindowDescriptor : ToolWindowDescriptor
{
}

public sealed record PdbNavigationLogToolWindowContent(PdbSpecificLogger PdbSpecificLogger)
  : AAutomationRecord;

[View(ViewKind.Control)]
public sealed class PdbNavigationLogToolWindowContentView : ViewControl<PdbNavigationLogToolWindowContent>
{
  public PdbNavigationLogToolWindowContentView()
    : base(Renderer.From<IUIApplication>(
      (lifetime, automation, application) =>
      {
        var document = new FlowDocument();
        // Font family and size follow the theme's dialog font for the view's lifetime, so a theme
        // change restyles the whole document.
        DependencyPropertyWrapper.FlowInto(
          application.Theming.DialogFont,
          lifetime,
          document,
          TextElement.FontFamilyProperty,
          JetFontEx.FontFamily);

        DependencyPropertyWrapper.FlowInto(
          application.Theming.DialogFont,
          lifetime,
          document,
          TextElement.FontSizeProperty,
          font => font.EmSizeInDip);

        var viewer = new FlowDocumentScrollViewer { Document = document };

        automation.PdbSpecificLogger.LogEntries.AddRemove.Advise_Add(
          lifetime,
          args =>
          {
            // Setting FontSize 12 on each paragraph overrides the document-level size bound above.
            var paragraph = new Paragraph { FontSize = 12 };
            paragraph.Inlines.Add(new Run(args.Value));
            document.Blocks.Add(paragraph);

            // The template part is looked up for every entry; if it is not found as a
            // ScrollViewer, the entry is still added but no scrolling happens.
            if (viewer.Template.FindName("PART_ContentHost", viewer) is ScrollViewer scrollViewer)
              scrollViewer.ScrollToEnd();
          });

        var border = new Border { Child = viewer };

        // Both the border background and the viewer foreground use resource references, so they
        // pick up changes to the accent brushes without rebuilding the view.
        border.SetResourceReference(
          Control.BackgroundProperty,
          AccentBrushKeys.BackgroundKey);

        viewer.SetResourceReference(
          Control.ForegroundProperty,
          AccentBrushKeys.ForegroundKey);

        return border;
      }))
  {
  }
}
