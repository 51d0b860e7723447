// Stand-in for the platform's stepping to the next or previous occurrence of a result view.
namespace JetBrains.IDE.TreeBrowser
{
  public interface INavigateOccurenceProvider
  {
    bool PreviousExists { get; }
    bool NextExists { get; }
    void MoveToNextOccurence();
    void MoveToPreviousOccurence();
  }
}
