// Stand-in for the platform's shower of tooltips, which the PDB navigation provider is given; it shows none.
namespace JetBrains.Application.UI.Tooltips
{
  [ShellComponent]
  public class TooltipManager : ITooltipManager
  {
  }
}
