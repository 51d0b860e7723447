// Stand-in for the platform's entry of the options dialog: a page class with its attribute.
using System;
using JetBrains.Annotations;

namespace JetBrains.Application.UI.Options
{
  public class OptionsPageEntity
  {
    public OptionsPageEntity([NotNull] Type type, [NotNull] OptionsPageAttribute attribute)
    {
      Type = type;
      Attribute = attribute;
    }

    [NotNull] public Type Type { get; }
    [NotNull] public OptionsPageAttribute Attribute { get; }

    public override string ToString() => Attribute.Id;
  }
}
