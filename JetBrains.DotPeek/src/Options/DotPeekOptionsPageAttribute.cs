using System;
using JetBrains.Annotations;
using JetBrains.Application.UI.Options;

namespace JetBrains.DotPeek.Options
{
  /// <summary>
  /// Marks a class as a dotPeek options page. The page list discovers it through this attribute,
  /// and the class must implement IOptionsPage.
  /// </summary>
  [AttributeUsage(AttributeTargets.Class)]
  [MeansImplicitUse(ImplicitUseKindFlags.InstantiatedNoFixedConstructorSignature)]
  [BaseTypeRequired(typeof(IOptionsPage))]
  public class DotPeekOptionsPageAttribute : OptionsPageAttribute
  {
    public DotPeekOptionsPageAttribute([NotNull] string id, [NotNull] string name, Type imageType)
      : base(id, name, imageType)
    {
    }

    /// <summary>
    /// The form for a page without an image.
    /// </summary>
    public DotPeekOptionsPageAttribute([NotNull] string id, [NotNull] string name)
      : base(id, name, null)
    {
    }

    /// <summary>
    /// The older form, naming the page's image by its id; typed object so that a null image still
    /// takes the form above.
    /// </summary>
    public DotPeekOptionsPageAttribute([NotNull] string id, [NotNull] string name, [NotNull] object imageId)
      : base(id, name, null)
    {
      ImageId = (string) imageId;
    }

    [CanBeNull] public string ImageId { get; }
  }
}
