// Stand-in for the platform's options page attribute: where the page stands in the options dialog.
using System;
using JetBrains.Annotations;

namespace JetBrains.Application.UI.Options
{
  [AttributeUsage(AttributeTargets.Class)]
  public class OptionsPageAttribute : Attribute
  {
    public OptionsPageAttribute([NotNull] string id, [NotNull] string name, [CanBeNull] Type imageType)
    {
      Id = id;
      Name = name;
      ImageType = imageType;
    }

    [NotNull] public string Id { get; }
    [NotNull] public string Name { get; }
    [CanBeNull] public Type ImageType { get; }

    /// <summary>The page's place among its siblings.</summary>
    public double Sequence { get; set; }

    /// <summary>The id of the page it stands under; none for a top-level page.</summary>
    [CanBeNull] public string ParentId { get; set; }

    /// <summary>Shown only in internal mode.</summary>
    public bool Internal { get; set; }

    public string HelpKeyword { get; set; }
    public Type NameResourceType { get; set; }
    public string NameResourceName { get; set; }
    public string[] SearchTags { get; set; }
  }
}
