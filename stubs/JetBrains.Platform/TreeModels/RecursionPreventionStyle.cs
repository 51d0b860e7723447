// Stand-in for the platform's ways a tree model keeps a value from holding itself: not at all, or a value met again below itself stops there.
namespace JetBrains.TreeModels
{
  public enum RecursionPreventionStyle
  {
    None,
    Unique,
  }
}
