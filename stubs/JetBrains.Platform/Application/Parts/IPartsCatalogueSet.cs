// Stand-in for the platform's set of part catalogues: the part classes of the program.
using System;
using System.Collections.Generic;
using JetBrains.Annotations;

namespace JetBrains.Application.Parts
{
  public interface IPartsCatalogueSet
  {
    /// <summary>The part classes that carry the attribute, in the active zones.</summary>
    [NotNull] IEnumerable<Type> GetPartsWith([NotNull] Type attributeType);
  }
}
