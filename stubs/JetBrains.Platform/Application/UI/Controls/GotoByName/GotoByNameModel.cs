// Stand-in for the platform's model of a go-to-by-name popup: its caption.
using JetBrains.Annotations;
using JetBrains.DataFlow;

namespace JetBrains.Application.UI.Controls.GotoByName
{
  public class GotoByNameModel
  {
    [NotNull] public IProperty<string> CaptionText { get; } = new Property<string>("GotoByNameModel.CaptionText");
  }
}
