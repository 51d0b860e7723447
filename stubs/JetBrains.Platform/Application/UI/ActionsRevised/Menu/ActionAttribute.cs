// Stand-in for the platform's action attribute: the text, id, icon and default shortcuts of an action class.
using System;
using JetBrains.Annotations;

namespace JetBrains.Application.UI.ActionsRevised.Menu
{
  [MeansImplicitUse, AttributeUsage(AttributeTargets.Class, Inherited = false)]
  public class ActionAttribute : Attribute
  {
    public ActionAttribute([NotNull] string text) { Text = text; }
    public ActionAttribute([NotNull] string text, [NotNull] string description) { Text = text; Description = description; }
    /// <summary>The text is the resource key; the stand-in resource table answers a key with the key.</summary>
    public ActionAttribute([NotNull] Type resourceType, [NotNull] string textResourceName) { Text = textResourceName; }

    [NotNull] public string Text { get; }
    [CanBeNull] public string Description { get; }
    public int Id { get; set; }
    [CanBeNull] public Type Icon { get; set; }
    [CanBeNull] public string[] VsShortcuts { get; set; }
    [CanBeNull] public string[] IdeaShortcuts { get; set; }
  }
}
