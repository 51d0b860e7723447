// Stand-in for the platform's generation log: its items go to the program's log; IsGenerating is true while a generation runs.
using JetBrains.Annotations;
using JetBrains.DataFlow;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Feature.Services.ExternalSources.CSharp.AssemblyExport;
using JetBrains.Util;
using JetBrains.Util.Logging;

namespace JetBrains.ReSharper.ExternalSources.Generation
{
  [SolutionComponent]
  public class GenerationManager : IGenerationManager
  {
    [NotNull] public IProperty<bool> IsGenerating { get; } = new Property<bool>("GenerationManager.IsGenerating", false);

    public void AddDoneItem(string name, string path, string assemblyName, string assemblyPath, string message)
      => Logger.LogMessage(LoggingLevel.INFO, "Generated {0} ({1}): {2}", name, path, message);

    public void AddInfoItem(string name, string path, string assemblyName, string assemblyPath, string message)
      => Logger.LogMessage(LoggingLevel.INFO, "{0} ({1}): {2}", name, assemblyPath, message);
  }
}
