/*
 * Declares the "Quick Find" tool window as a document-type window with a quick-search icon, docked
 * top-left at first.
 */
using JetBrains.Application;
using JetBrains.UI.ToolWindowManagement;
using JetBrains.UI.Resources.CommonThemedIcons;

namespace JetBrains.Standalone.TextControl.TextControl {
    [ToolWindowDescriptor(ProductNeutralId = "QuickFind", Text = "Quick Find", Type = ToolWindowType.Document, InitialDocking = ToolWindowInitialDocking.TopLeftLeft, Icon = typeof(QuickSearch))]
    public class QuickFindToolWindowDescriptor : ToolWindowDescriptor {
        /// <summary>
        /// All behaviour comes from the attribute and the base descriptor; the constructor only
        /// passes the host on.
        /// </summary>
        public QuickFindToolWindowDescriptor(IApplicationHost host) : base(host) {}
    }
}
