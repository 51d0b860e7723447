/*
 * Creates the margins for each editor view: every CreateMargins call returns a new collection
 * holding a new gutter margin and a new error stripe margin for that view. The lock, bulb menu and
 * popup context are checked once in the constructor and shared by all gutter margins it builds.
 */
using System;
using ActiproSoftware.Windows.Controls.SyntaxEditor;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Margins;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Margins.Implementation;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.UI.BulbMenu;
using JetBrains.UI.PopupWindowManager;

namespace JetBrains.Standalone.TextControl.Internal
{
  internal class ActiproEditorViewMarginFactory : IEditorViewMarginFactory
  {
    private readonly IShellLocks myLocks;
    private readonly BulbMenuComponent myBulbMenuComponent;
    private readonly MainWindowPopupWindowContext myMainWindowPopupWindowContext;

    public ActiproEditorViewMarginFactory([NotNull] IShellLocks locks, [NotNull] BulbMenuComponent bulbMenuComponent,
                                          [NotNull] MainWindowPopupWindowContext mainWindowPopupWindowContext)
    {
      if (locks == null) throw new ArgumentNullException("locks");
      if (bulbMenuComponent == null) throw new ArgumentNullException("bulbMenuComponent");
      if (mainWindowPopupWindowContext == null) throw new ArgumentNullException("mainWindowPopupWindowContext");
      myLocks = locks;
      myBulbMenuComponent = bulbMenuComponent;
      myMainWindowPopupWindowContext = mainWindowPopupWindowContext;
    }


    /// <summary>
    /// Fresh margins are needed for each view because the gutter margin subscribes to that view's
    /// events and detaches itself when the view destroys its margins.
    /// </summary>
    public IEditorViewMarginCollection CreateMargins(IEditorView view)
    {
      IEditorViewMarginCollection collection = new EditorViewMarginCollection();
      collection.Add(new ActiproEditorViewGutterMargin(myLocks, view, myBulbMenuComponent, myMainWindowPopupWindowContext));
      collection.Add(new ActiproEditorViewErrorStripeMargin(view));
      return collection;
    }
  }
}
