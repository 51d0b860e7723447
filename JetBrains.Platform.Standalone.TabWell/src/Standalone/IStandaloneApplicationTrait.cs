using JetBrains.Annotations;

namespace JetBrains.Standalone
{
  /// <summary>
  /// What a standalone application puts in its main window: the action groups of its main menu
  /// and toolbar. A null id leaves that row out.
  /// </summary>
  public interface IStandaloneApplicationTrait
  {
    [CanBeNull] string MainMenuActionID { get; }

    [CanBeNull] string MainToolbarActionID { get; }
  }
}
