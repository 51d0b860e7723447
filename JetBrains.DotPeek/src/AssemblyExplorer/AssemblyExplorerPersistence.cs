using System.IO;
using System.Xml;
using JetBrains.Application.Settings;
using JetBrains.DataFlow;
using JetBrains.DotPeek.AssemblyExplorer.SettingsPage;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.DotPeek.ExplorerNodesModel.Persistence;
using JetBrains.ProjectModel;
using JetBrains.Util;

namespace JetBrains.DotPeek.AssemblyExplorer
{
  /// <summary>
  /// Writes the saved nodes of the tree as XML (&lt;AssemblyExplorer&gt; with a child per node of the root) and reads them back:
  /// to and from an assembly list (.dpl), and to and from the settings, so that the tree is kept across runs.
  /// </summary>
  [SolutionComponent]
  public class AssemblyExplorerPersistence
  {
    private const string ROOT_TAG_NAME = "AssemblyExplorer";
    private readonly PersistentModelManager myPersistentModelManager;
    private readonly IContextBoundSettingsStoreLive mySettings;

    public AssemblyExplorerPersistence(Lifetime lifetime, ISolution solution, PersistentModelManager persistentModelManager, ISettingsStore settingsStore)
    {
      myPersistentModelManager = persistentModelManager;
      mySettings = settingsStore.BindToContextLive(lifetime, ContextRange.Smart(solution));
    }

    /// <summary>
    /// Adds the nodes of the list to the root; a node the tree holds already is kept, one whose file is gone is dropped.
    /// </summary>
    public void LoadModelFromTextReader(IAssemblyExplorerModel model, TextReader reader)
    {
      var document = new XmlDocument();
      document.Load(reader);
      foreach (var element in document.DocumentElement.ChildElements())
        myPersistentModelManager.CreateNodeFromXmlElement(element, model.Root);
    }

    public void SaveModelToTextWriter(IAssemblyExplorerModel model, TextWriter writer)
    {
      var document = new XmlDocument();
      var root = document.CreateElement(ROOT_TAG_NAME);
      document.AppendChild(root);
      foreach (var node in model.Root.PersistentChildren)
      {
        var element = myPersistentModelManager.WriteNodeToXmlElement(node, document);
        if (element != null)
          root.AppendChild(element);
      }
      document.Save(writer);
    }

    /// <summary>
    /// Fills the tree with what the settings kept of it, then keeps the settings in step with each change of the saved nodes while the lifetime lasts.
    /// </summary>
    public void RestoreAndKeepModel(Lifetime lifetime, IAssemblyExplorerModel model)
    {
      var text = mySettings.GetValue((AssemblyExplorerSettings settings) => settings.Model);
      if (!string.IsNullOrWhiteSpace(text))
        LoadModelFromTextReader(model, new StringReader(text));

      model.PersistentModelChanged.Advise(lifetime, () =>
      {
        var writer = new StringWriter();
        SaveModelToTextWriter(model, writer);
        mySettings.SetValue((AssemblyExplorerSettings settings) => settings.Model, writer.ToString());
      });
    }
  }
}
