/*
 * Code-behind for the XAML-defined editor control, which overrides context menu opening and
 * closing with empty bodies.
 */
using System.Windows;
using ActiproSoftware.Windows.Controls.SyntaxEditor;
using JetBrains.Util.Logging;

namespace JetBrains.Standalone.TextControl.TextControl.Internal {
    public partial class JetSyntaxEditor {
        public JetSyntaxEditor()
        {
            // Loads the parts declared in the matching XAML file.
            InitializeComponent();
        }

        /// <summary>
        /// Leaves out the base handling, so opening is not processed by the base editor.
        /// </summary>
        protected override void OnContextMenuOpening(System.Windows.Controls.ContextMenuEventArgs e) {
            // prevent the context menu show
        }

        protected override void OnContextMenuClosing(System.Windows.Controls.ContextMenuEventArgs e) {
            // prevent the context menu close
        }
    }
}
