// Stand-in for the platform's set-up of the Go to Symbol popup: whether it shows its check box.
namespace JetBrains.ReSharper.Feature.Services.Navigation.Goto.ModelInitializers
{
  public class GotoSymbolModelInitializer
  {
    protected virtual bool ShowCheckBox => true;
  }
}
