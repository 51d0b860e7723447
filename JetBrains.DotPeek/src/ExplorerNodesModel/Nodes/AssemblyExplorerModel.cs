using JetBrains.DataFlow;
using JetBrains.DotPeek.ExplorerNodesModel.Persistence;
using JetBrains.ProjectModel;

namespace JetBrains.DotPeek.ExplorerNodesModel.Nodes
{
  /// <summary>
  /// The tree of the Assembly Explorer: the saved nodes under its root, and the signals that tell of changes.
  /// PersistentModelChanged fires when saved nodes come or go or are (un)loaded; ModelChanged when content read from disk changes.
  /// </summary>
  public class AssemblyExplorerModel : IAssemblyExplorerModel
  {
    private readonly ISolution mySolution;
    private readonly RootNode myRoot;
    private readonly ISimpleSignal myPersistentModelChanged = new SimpleSignal("AssemblyExplorerModel.PersistentModelChanged");
    private readonly ISimpleSignal myModelChanged = new SimpleSignal("AssemblyExplorerModel.ModelChanged");

    public AssemblyExplorerModel(Lifetime lifetime, ISolution solution)
    {
      mySolution = solution;
      myRoot = new RootNode(lifetime, this);
    }

    public ISolution Solution
    {
      get { return mySolution; }
    }

    public IExtendablePersistentNode Root
    {
      get { return myRoot; }
    }

    public ISimpleSignal PersistentModelChanged
    {
      get { return myPersistentModelChanged; }
    }

    public ISimpleSignal ModelChanged
    {
      get { return myModelChanged; }
    }
  }
}
