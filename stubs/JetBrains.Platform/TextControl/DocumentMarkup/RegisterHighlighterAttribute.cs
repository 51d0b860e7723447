// Stand-in for the platform's registration of the text attributes that highlightings name by id.
using System;

namespace JetBrains.TextControl.DocumentMarkup
{
  [AttributeUsage(AttributeTargets.Class | AttributeTargets.Assembly, AllowMultiple = true)]
  public class RegisterHighlighterAttribute : Attribute
  {
    public RegisterHighlighterAttribute(string id)
    {
    }

    public string GroupId { get; set; }

    public int Layer { get; set; }

    public EffectType EffectType { get; set; }

    public string ForegroundColor { get; set; }

    public string DarkForegroundColor { get; set; }
  }
}
