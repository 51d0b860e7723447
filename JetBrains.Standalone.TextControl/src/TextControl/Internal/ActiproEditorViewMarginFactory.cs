/*
 * Builds the margin set for each Actipro editor view: one gutter-mark margin and one error-stripe
 * margin. The shell locks, bulb menu component and popup context given to the constructor are
 * shared by every gutter margin it creates.
 */
using System;
using ActiproSoftware.Windows.Controls.SyntaxEditor;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Margins;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Margins.Implementation;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.UI.BulbMenu;
using JetBrains.UI.PopupWindowManager;
using JetBrains.Application.Threading;

namespace JetBrains.Standalone.TextControl.TextControl.Internal {
    internal class ActiproEditorViewMarginFactory : IEditorViewMarginFactory {
        [NotNull]
        private readonly IShellLocks myLocks;
        [NotNull]
        private readonly BulbMenuComponent myBulbMenuComponent;
        [NotNull]
        private readonly MainWindowPopupWindowContext myMainWindowPopupWindowContext;

        public ActiproEditorViewMarginFactory([NotNull] IShellLocks locks, [NotNull] BulbMenuComponent bulbMenuComponent,
            [NotNull] MainWindowPopupWindowContext mainWindowPopupWindowContext) {
            // All three dependencies are handed to every gutter margin, so they are checked for
            // null once here.
            if (locks == null) throw new ArgumentNullException("locks");
            if (bulbMenuComponent == null) throw new ArgumentNullException("bulbMenuComponent");
            if (mainWindowPopupWindowContext == null) throw new ArgumentNullException("mainWindowPopupWindowContext");

            myLocks = locks;
            myBulbMenuComponent = bulbMenuComponent;
            myMainWindowPopupWindowContext = mainWindowPopupWindowContext;
        }

        /// <summary>
        /// Called per view; each view gets new margin instances, and the gutter margin subscribes
        /// to that view's events when it is built.
        /// </summary>
        public IEditorViewMarginCollection CreateMargins(IEditorView view) {
            IEditorViewMarginCollection theMargins = new EditorViewMarginCollection();
            theMargins.Add(new ActiproEditorViewGutterMargin(myLocks, view, myBulbMenuComponent, myMainWindowPopupWindowContext));
            theMargins.Add(new ActiproEditorViewErrorStripeMargin(view));
            return theMargins;
        }
    }
}
