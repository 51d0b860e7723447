/*
 * Handles the register and unregister command-line keys before the product starts. It turns
 * Explorer integration on or off, shows a result message unless quiet is given, and then reports a
 * verdict that keeps the product from running. Without either key, the product starts normally.
 */
using JetBrains.Application;
using JetBrains.Application.Env;
using JetBrains.DataFlow;
using JetBrains.Util;

namespace JetBrains.DotPeek.ExplorerIntegration
{
  [EnvironmentComponent(Sharing.Product)]
  public class ExplorerIntegrationStartupHandler : IProductCanBeStarted
  {
    private readonly bool myProductCanBeStarted;

    public ExplorerIntegrationStartupHandler(ExplorerIntegration explorerIntegration, ICommandLine commandLine)
    {
      bool register = commandLine.IsKeyDefined("register");
      bool unregister = commandLine.IsKeyDefined("unregister");
      bool quiet = commandLine.IsKeyDefined("quiet");

      if (!register && !unregister)
      {
        myProductCanBeStarted = true;
        return;
      }

      // From here on, the product does not start, even when integration turns out to be
      // unavailable.
      myProductCanBeStarted = false;

      if (!explorerIntegration.IsAvailable)
      {
        if (!quiet)
        {
          JetBrains.Util.MessageBox.ShowError(string.Format(
            "{0} integration with Explorer is not available." + " Have you run {1} from the network or installed it from .msi package?",
            Defines.ProductFullName, Defines.ProductName), "");
        }

        return;
      }

      // If both keys are given, register wins, because the value assigned is the register flag.
      explorerIntegration.Enabled = register;
      if (!quiet)
        JetBrains.Util.MessageBox.ShowInfo(Defines.ProductFullName + " integration with Explorer is " + (register ? "installed" : "uninstalled"), "");
    }

    public IProperty<ProductCanBeStartedVerdict> CreateCanBeStarted(Lifetime lifetime)
    {
      return new Property<ProductCanBeStartedVerdict>(lifetime, "ExplorerIntegrationStartupHandler", myProductCanBeStarted ? ProductCanBeStartedVerdict.Affirmative() : ProductCanBeStartedVerdict.NegativePermanentGraceful("Explorer registration has been executed, product should not be run."));
    }

    public double Priority
    {
      get { return 0; }
    }
  }
}
