/*
 * Contract for reading and saving the docking layout as a string, with a signal for applying it.
 */
using JetBrains.DataFlow;
using JetBrains.UI.Settings;

namespace JetBrains.Standalone.TabWell.StdApplicationUI.Docking
{
  public interface IActiProLayoutSettingsManager
  {
    string GetLayout();
    void SaveLayout(string layout);
    ISimpleSignal ApplyLayout {get;}
  }
}
