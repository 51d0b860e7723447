// Stand-in for the platform's set-up of the Go to Type popup: whether it shows its check box.
namespace JetBrains.ReSharper.Feature.Services.Navigation.Goto.ModelInitializers
{
  public class GotoTypeModelInitializer
  {
    protected virtual bool ShowCheckBox => true;
  }
}
