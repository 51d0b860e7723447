// Stand-in for the platform's action group attribute: how a group shows its items, and its text.
using System;
using JetBrains.Annotations;

namespace JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu
{
  [MeansImplicitUse, AttributeUsage(AttributeTargets.Class, Inherited = false)]
  public class ActionGroupAttribute : Attribute
  {
    public ActionGroupAttribute(ActionGroupInsertStyles insertStyles) { InsertStyles = insertStyles; }
    public ActionGroupAttribute([NotNull] string text, ActionGroupInsertStyles insertStyles) { Text = text; InsertStyles = insertStyles; }

    public ActionGroupInsertStyles InsertStyles { get; }
    [CanBeNull] public string Text { get; set; }
    public int Id { get; set; }
  }
}
