// Stand-in for the platform's options dialog, its part that runs without WPF: the pages of the shell's page list as a tree (each under the
// page that its attribute names as its parent, siblings by their sequence), each page made when first asked for, by constructor injection
// from the shell with the dialog's lifetime and settings context; OK runs the OnOk of the pages made and commits what they changed to the
// settings store, Cancel drops it. OptionsDialogWindow shows it (WPF).
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.Application.Components;
using JetBrains.Application.Settings;
using JetBrains.DataFlow;

namespace JetBrains.Application.UI.Options.OptionsDialog
{
  public class OptionsDialogModel
  {
    private readonly LifetimeDefinition myLifetime;
    private readonly ComponentContainer myShell;
    private readonly IList<OptionsPageEntity> myEntities;
    private readonly Dictionary<OptionsPageEntity, IOptionsPage> myPages = new Dictionary<OptionsPageEntity, IOptionsPage>();

    public OptionsDialogModel([NotNull] ComponentContainer shell)
    {
      myShell = shell;
      myLifetime = Lifetimes.Define(shell.Lifetime, "OptionsDialog");
      Context = new OptionsSettingsSmartContext(myLifetime.Lifetime, shell.GetComponent<ISettingsStore>());
      myEntities = shell.GetComponent<OptionPagesList>().GetOptionPages().OrderBy(page => page.Attribute.Sequence).ToList();
    }

    [NotNull] public Lifetime Lifetime => myLifetime.Lifetime;

    [NotNull] public OptionsSettingsSmartContext Context { get; }

    /// <summary>The pages under the page given, or, for none, those whose parent is none of the pages; by their sequence.</summary>
    [NotNull]
    public IList<OptionsPageEntity> GetChildren([CanBeNull] OptionsPageEntity parent)
      => myEntities.Where(page => parent != null ? page.Attribute.ParentId == parent.Attribute.Id : myEntities.All(other => other.Attribute.Id != page.Attribute.ParentId)).ToList();

    [NotNull]
    public IOptionsPage GetPage([NotNull] OptionsPageEntity entity)
    {
      if (!myPages.TryGetValue(entity, out var page))
        myPages[entity] = page = (IOptionsPage) myShell.CreateInstance(entity.Type, Lifetime, Context, new OptionsPageContext());
      return page;
    }

    /// <summary>False, with nothing written, when a page keeps the dialog open.</summary>
    public bool Ok()
    {
      if (!myPages.Values.All(page => page.OnOk())) return false;
      Context.Commit();
      myLifetime.Terminate();
      return true;
    }

    public void Cancel() => myLifetime.Terminate();
  }
}
