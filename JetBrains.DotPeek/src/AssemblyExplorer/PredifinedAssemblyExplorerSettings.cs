/*
 * Supplies a default settings layer, shown under the name below, from an XML resource embedded in
 * the executing assembly.
 */
using System.IO;
using System.Reflection;
using JetBrains.Application;
using JetBrains.Application.Settings;
using JetBrains.DataFlow;

namespace JetBrains.DotPeek.AssemblyExplorer
{
  [ShellComponent]
  public class PredifinedAssemblyExplorerSettings : IHaveDefaultSettingsStream
  {
    Stream IHaveDefaultSettingsStream.GetDefaultSettingsStream(Lifetime lifetime)
    {
      var stream = Assembly.GetExecutingAssembly()
        .GetManifestResourceStream("JetBrains.DotPeek.resources.PredefinedAssemblyExplorerSettings.xml");
      // The stream is closed when the caller's lifetime ends, not by whoever reads it.
      lifetime.AddDispose(stream);
      return stream;
    }

    string IHaveDefaultSettingsStream.Name
    {
      get { return "Predefined Assembly Explorer Model"; }
    }
  }
}
