// Stand-in for the platform's filter of files kept out of the recent-files list.
namespace JetBrains.ReSharper.Features.Navigation.Core.RecentFiles
{
  public interface IRecentFilesIgnoreProvider
  {
  }
}
