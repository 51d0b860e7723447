// Stand-in for the platform's XML helpers.
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using JetBrains.Annotations;

namespace JetBrains.Util
{
  public static class XmlUtil
  {
    /// <summary>The attribute read as a boolean; the default when it is missing or no boolean.</summary>
    public static bool GetAttribute([NotNull] this XmlElement element, [NotNull] string name, bool defaultValue)
      => bool.TryParse(element.GetAttribute(name), out var value) ? value : defaultValue;

    [NotNull] public static IEnumerable<XmlElement> ChildElements([NotNull] this XmlElement element) => element.ChildNodes.OfType<XmlElement>();
  }
}
