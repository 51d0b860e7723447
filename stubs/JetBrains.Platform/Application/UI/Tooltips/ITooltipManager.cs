// Stand-in for the platform's shower of tooltips.
namespace JetBrains.Application.UI.Tooltips
{
  public interface ITooltipManager
  {
  }
}
