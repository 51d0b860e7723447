// Stand-in for the platform's action attribute: the id, text, number, icon and default shortcuts of an action class.
using System;
using JetBrains.Annotations;

namespace JetBrains.Application.UI.ActionsRevised.Menu
{
  [MeansImplicitUse, AttributeUsage(AttributeTargets.Class, Inherited = false)]
  public class ActionAttribute : Attribute
  {
    public ActionAttribute([NotNull] string text) { myText = text; }
    public ActionAttribute([NotNull] string actionId, [NotNull] string text) { ActionId = actionId; myText = text; }
    /// <summary>The text is read, when asked, from the resource type's property of that name (the key where there is none).</summary>
    public ActionAttribute([NotNull] Type resourceType, [NotNull] string textResourceName) { myResourceType = resourceType; myText = textResourceName; }

    [CanBeNull] private readonly Type myResourceType;
    [NotNull] private readonly string myText;

    [NotNull] public string Text => myResourceType?.GetProperty(myText)?.GetValue(null) as string ?? myText;
    /// <summary>The action's id where the attribute names one; else the class's name gives it.</summary>
    [CanBeNull] public string ActionId { get; }
    public int Id { get; set; }
    [CanBeNull] public Type Icon { get; set; }
    [CanBeNull] public string[] VsShortcuts { get; set; }
    [CanBeNull] public string[] IdeaShortcuts { get; set; }
  }
}
