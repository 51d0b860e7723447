// Stand-in for the platform's "Go to Action" action: the actions of the program's menus whose text the shell's Go to Action provider
// matches, with their menu paths; the one chosen runs in the context that the popup was opened in.
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.Actions.ActionManager;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.Controls.JetPopupMenu;
using JetBrains.ReSharper.Feature.Services.Navigation.Goto.Providers;
using JetBrains.UI.RichText;

namespace JetBrains.PsiFeatures.UIInteractive.Features.Navigation.Features.Goto
{
  [Action("Go to Action")]
  public class GotoActionAction : GotoByNameActionBase
  {
    private readonly GotoActionProvider myProvider;
    private readonly ActionManager myActionManager;

    public GotoActionAction([NotNull] GotoActionProvider provider, [NotNull] ActionManager actionManager) : base("Enter action name:")
    {
      myProvider = provider;
      myActionManager = actionManager;
    }

    public override IList<MenuItemDescriptor> FindItems(IDataContext context, string text)
      => myProvider.FindMatches(text).Select(match => new MenuItemDescriptor
      {
        Tag = match.Key, Text = new RichText(match.Key.Text.Replace("&", "")), ShortcutText = match.Value == null ? null : new RichText(match.Value)
      }).ToList();

    public override void Choose(IDataContext context, MenuItemDescriptor item) => myActionManager.ExecuteActionIfAvailable((ActionDef) item.Tag, context);
  }
}
