/*
 * Defines the install/remove pair that Explorer integration calls on each registered installer. It
 * also provides one installer, which adds a "Browse with" context-menu verb for DLL and EXE files
 * under the current user's classes.
 */
using System.Collections.Generic;
using JetBrains.Application;
using JetBrains.Application.Env;
using JetBrains.Util;

namespace JetBrains.DotPeek.ExplorerIntegration
{
  public abstract class RegistryKeyInstallerBase
  {
    public abstract void Install();
    public abstract void Remove();
  }

  [EnvironmentComponent(Sharing.Product)]
  public class BrowseWithDotPeekKeyInstaller : RegistryKeyInstallerBase
  {
    private IEnumerable<string> Keys
    {
      get
      {
        // Yields two keys, one per file class, both named from the company and product names.
        foreach (string prefix in new[] {"dllfile", "exefile"})
        {
          yield return string.Format(@"Software\Classes\{0}\shell\Browse with {1} {2}", prefix, Defines.CompanyName, Defines.ProductName);
        }
      }
    }

    public override void Install()
    {
      foreach (string keyName in Keys)
      {
        using (var key = KeyUtils.OpenOrCreate(Microsoft.Win32.Registry.CurrentUser, keyName + @"\command"))
        {
          KeyUtils.SetDotPeekCommand(key);
        }
      }
    }

    public override void Remove()
    {
      // Deletes the verb key itself, which also removes the command subkey that Install created.
      Keys.ForEach(key => KeyUtils.DeleteKey(Microsoft.Win32.Registry.CurrentUser, key));
    }
  }
}
