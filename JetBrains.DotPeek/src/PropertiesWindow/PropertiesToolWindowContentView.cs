/*
 * Builds the read-only property grid shown in the Properties tool window. It watches the tool
 * window manager's last active instance, ignoring activations of its own window, and pipes that
 * instance's selected-object properties into currentProperties. A 100 ms grouping event then
 * batches those changes into propertiesToShow, which sets the grid's Instance. Every subscription
 * is bound to the renderer's lifetime.
 */
using System;
using JetBrains.Application.UI.Automation;
using JetBrains.Application.Threading;
using JetBrains.Application.UI.ToolWindowManagement;
using JetBrains.DataFlow;
using JetBrains.Lifetimes;
using JetBrains.Standalone.TabWell.PropertyGrid;
using JetBrains.UI.SrcView.Automation;

namespace JetBrains.DotPeek.PropertiesWindow {
  [View(ViewKind.Source)]
  public sealed class PropertiesToolWindowContentView : ViewControl<PropertiesToolWindowContent> {
    public PropertiesToolWindowContentView() : base(Renderer.From(
      (Lifetime lifetime, PropertiesToolWindowContent automation, IThreading threading,
        ToolWindowManager toolWindowManager) => {
        // The summary pane is hidden and editing is disabled, so the grid only displays values.
        var propertyGrid = new PropertyGrid(lifetime) {
          IsReadOnly = true,
          IsSummaryVisible = false
        };

        var currentProperties = new Property<object>("currentProperties");

        // Active property for current ToolWindowInstance
        // null if current instance is not active
        ToolWindowManager_LastActiveInstance().ForEachValue(lifetime,
          ((l, instance) => {
            // With no tracked instance, the grid is cleared instead of keeping stale properties.
            if (instance is null) {
              currentProperties.Value = null;
              return;
            }

            // The flow is bound to the per-value lifetime l rather than the outer lifetime, so
            // that it is tied to this instance value and not to the whole view.
            instance.SelectedObjectProperties.FlowInto(l, currentProperties);
          }));

        var propertiesToShow = new Property<object>("propertiesToShow");
        // Rapid selection changes within 100 ms collapse into a single grid update, which avoids
        // flicker while the user moves through items.
        var groupingEvent = threading.CreateGroupingEvent(lifetime, "ShowPropertiesSmoothly",
          TimeSpan.FromMilliseconds(100));
        currentProperties.FlowIntoViaGroupingEvent(lifetime, propertiesToShow, groupingEvent);
        // This is the only place the grid's displayed object is assigned.
        propertiesToShow.ForEachValue(lifetime, (_, props) => propertyGrid.Instance = props);


        IProperty<ToolWindowInstance> ToolWindowManager_LastActiveInstance() {
          var trackedInstance = new Property<ToolWindowInstance>("TrackLastActiveToolWindow");
          toolWindowManager.LastActiveInstance.Change.Advise(lifetime, args => {
            if (args.HasNew) {
              // Activating this Properties window itself is skipped, so the grid keeps showing the
              // selection of the window that was active before it.
              if (!automation.ToolWindowInstance.Equals(args.New))
                trackedInstance.Value = args.New;
            }
            else {
              // When the manager reports no active instance, tracking resets to null, which in
              // turn clears currentProperties.
              trackedInstance.Value = null;
            }
          });
          return trackedInstance;
        }

        return propertyGrid.UIElement;
      }
    )) { }
  }
}
