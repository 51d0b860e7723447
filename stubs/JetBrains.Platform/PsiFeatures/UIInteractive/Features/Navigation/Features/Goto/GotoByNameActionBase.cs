// Stand-in for the platform's base of the Go to actions: a popup (where WPF loads) with the caption of the action's popup model and a
// text box; each time its text changes, the items of what it matches are listed, and the one chosen is gone to.
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.Application.DataContext;
using JetBrains.Application.Environment;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.Controls.GotoByName;
using JetBrains.Application.UI.Controls.JetPopupMenu;
using JetBrains.Application.UI.DataContext;
using JetBrains.DataFlow;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.DataContext;
using JetBrains.ReSharper.Feature.Services.Navigation.Goto.ProvidersAPI;
using JetBrains.ReSharper.Feature.Services.Occurrences;
using JetBrains.Text;

namespace JetBrains.PsiFeatures.UIInteractive.Features.Navigation.Features.Goto
{
  public abstract class GotoByNameActionBase : IExecutableAction
  {
    [NotNull] private readonly string myCaption;

    protected GotoByNameActionBase([NotNull] string caption) { myCaption = caption; }

    public virtual bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate) => context.GetData(ProjectModelDataConstants.SOLUTION) != null;

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      var solution = context.GetData(ProjectModelDataConstants.SOLUTION);
      var lifetime = Lifetimes.Define(solution.GetLifetime());
      var model = new GotoByNameModel();
      model.CaptionText.Value = myCaption;
      InitModel(solution, lifetime.Lifetime, model);
      if (WpfHost.Loads) GotoByNamePopup.Show(lifetime, model.CaptionText.Value, text => FindItems(context, text), item => Choose(context, item));
      else lifetime.Terminate();
    }

    /// <summary>The part of the solution that sets up the popup of this kind, where there is one.</summary>
    protected virtual void InitModel([NotNull] ISolution solution, [NotNull] Lifetime lifetime, [NotNull] GotoByNameModel model) { }

    /// <summary>The items of what the text matches, each standing for it (its tag).</summary>
    [NotNull] public abstract IList<MenuItemDescriptor> FindItems([NotNull] IDataContext context, [NotNull] string text);

    public abstract void Choose([NotNull] IDataContext context, [NotNull] MenuItemDescriptor item);
  }

  /// <summary>A Go to action over goto providers: the occurrences of the names matched in the solution, presented by the shell's occurrence presenters.</summary>
  public abstract class GotoOccurrencesActionBase<TProvider> : GotoByNameActionBase where TProvider : IGotoProvider
  {
    private readonly IEnumerable<TProvider> myProviders;
    private readonly IEnumerable<IOccurrencePresenter> myPresenters;

    protected GotoOccurrencesActionBase([NotNull] string caption, [NotNull] IEnumerable<TProvider> providers, [NotNull] IEnumerable<IOccurrencePresenter> presenters) : base(caption)
    {
      myProviders = providers;
      myPresenters = presenters;
    }

    public override IList<MenuItemDescriptor> FindItems(IDataContext context, string text)
    {
      var scope = GetScope(context);
      var matcher = new IdentifierMatcher(text);
      return myProviders.SelectMany(provider => provider.FindMatchingInfos(matcher, scope, new GotoContext(), () => false)
        .SelectMany(info => provider.GetOccurrencesByMatchingInfo(info, scope, new GotoContext(), () => false))).Select(myPresenters.Present).ToList();
    }

    /// <summary>Where the search looks: the solution.</summary>
    [NotNull]
    protected virtual INavigationScope GetScope([NotNull] IDataContext context) => new SolutionScope(context.GetData(ProjectModelDataConstants.SOLUTION));

    public override void Choose(IDataContext context, MenuItemDescriptor item)
      => ((IOccurrence) item.Tag).Navigate(context.GetData(ProjectModelDataConstants.SOLUTION), context.GetData(UIDataConstants.PopupWindowContextSource), true);

    private class SolutionScope : INavigationScope
    {
      private readonly ISolution mySolution;
      public SolutionScope(ISolution solution) { mySolution = solution; }
      public ISolution GetSolution() => mySolution;
    }
  }
}
