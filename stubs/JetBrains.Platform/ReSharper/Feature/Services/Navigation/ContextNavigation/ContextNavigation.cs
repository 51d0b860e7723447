// Stand-in for the platform's "navigate from here" item that a context navigation provider offers.
using System;
using JetBrains.Annotations;

namespace JetBrains.ReSharper.Feature.Services.Navigation.ContextNavigation
{
  public class ContextNavigation
  {
    public ContextNavigation([NotNull] string text, [NotNull] string shortcut, NavigationActionGroup group, [NotNull] Action execute)
    {
      Text = text;
      Execute = execute;
    }

    [NotNull] public string Text { get; }

    [NotNull] public Action Execute { get; }
  }
}
