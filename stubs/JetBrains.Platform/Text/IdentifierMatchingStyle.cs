// Stand-in for the platform's ways of matching a filter against identifiers.
namespace JetBrains.Text
{
  public enum IdentifierMatchingStyle
  {
    /// <summary>The filter's characters, in order, at the starts of the identifier's parts ("GAP" and "GoAsPr" match "GotoAssemblyProvider").</summary>
    Algorithmic,
    /// <summary>The filter anywhere in the identifier.</summary>
    Substring,
    /// <summary>As Algorithmic.</summary>
    SearchPattern,
    /// <summary>The filter is the dotted name or one it lies under ("System" matches "System" and "System.Xml").</summary>
    Namespace,
  }
}
