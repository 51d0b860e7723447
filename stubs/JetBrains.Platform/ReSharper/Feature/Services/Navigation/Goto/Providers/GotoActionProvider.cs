// Stand-in for the platform's Go to Action provider: the actions that the program's menus hold, matched by their text.
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.Parts;
using JetBrains.Application.UI.Actions.ActionManager;
using JetBrains.Application.UI.Actions.Utils;
using JetBrains.ReSharper.Feature.Services.Util;

namespace JetBrains.ReSharper.Feature.Services.Navigation.Goto.Providers
{
  [ShellComponent(Instantiation.DemandAnyThreadSafe)]
  public class GotoActionProvider
  {
    private readonly PsiActionDependenceHelper myDependenceHelper;
    private readonly ActionPresentationHelper myPresentationHelper;

    public GotoActionProvider([NotNull] PsiActionDependenceHelper dependenceHelper, [NotNull] ActionPresentationHelper presentationHelper)
    {
      myDependenceHelper = dependenceHelper;
      myPresentationHelper = presentationHelper;
    }

    /// <summary>
    /// The menu items whose text (mnemonics left out) holds each word of the pattern, in order and ignoring case,
    /// with their paths in the main menu (null for an item of another menu only).
    /// </summary>
    [NotNull]
    public IList<KeyValuePair<IActionDefWithId, string>> FindMatches([NotNull] string pattern)
    {
      var words = pattern.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
      return myDependenceHelper.GetAvailableActions()
        .Where(def => Matches(def.Text.Replace("&", ""), words))
        .Select(def => new KeyValuePair<IActionDefWithId, string>(def, myPresentationHelper.GetMenuPath(def)))
        .ToList();
    }

    private static bool Matches(string text, string[] words)
    {
      var at = 0;
      foreach (var word in words)
      {
        var found = text.IndexOf(word, at, StringComparison.OrdinalIgnoreCase);
        if (found < 0) return false;
        at = found + word.Length;
      }
      return words.Length > 0;
    }
  }
}
