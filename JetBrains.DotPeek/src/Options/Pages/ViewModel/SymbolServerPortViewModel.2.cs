/*
 * Data for the symbol server port view: the port kept as a string property shared with the caller,
 * plus a label text.
 */
using JetBrains.Application.UI.UIAutomation;
using JetBrains.DataFlow;

namespace JetBrains.DotPeek.Options.Pages.ViewModel
{
  public class SymbolServerPortViewModel : AAutomation
  {
    public SymbolServerPortViewModel(IProperty<string> portString, string portText)
    {
      PortString = portString;
      PortText = portText;
    }

    public IProperty<string> PortString { get; }
    public string PortText { get; }
  }
}
