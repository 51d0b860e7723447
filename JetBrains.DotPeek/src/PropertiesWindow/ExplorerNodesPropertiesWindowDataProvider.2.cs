/*
 * Drives a read-only Properties tool window from the current selection. PropertiesWindowManager
 * registers the window and runs a recurring 200 ms task under a read lock. That task reads every
 * provider's data constants from the active control, hashes the values it finds and, when the hash
 * changes, wraps them in a SelectionDataContext and asks each IPropertiesWindowDataProvider for a
 * presentation object. ExplorerNodesPropertiesWindowDataProvider is one such provider: it takes
 * the first assembly-explorer node in the tree selection and hands it to the first applicable
 * INodePropertiesProvider. A change reported by the change manager resets the stored hash, so the
 * next tick rebuilds the view even if the selection is unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using JetBrains.Application.DataContext;
using JetBrains.Application.Extensibility;
using JetBrains.Application.Threading;
using JetBrains.Application.UI.TreeBrowser;
using JetBrains.DotPeek.PropertiesWindow.NodePropertiesProviders;
using JetBrains.Metadata.Access;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.ExplorerNodesModel.Core;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.ExplorerNodesModel.Nodes;
using JetBrains.ReSharper.Feature.Services;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Files;
using JetBrains.Util;

namespace JetBrains.DotPeek.PropertiesWindow
{
   [SolutionComponent]
   public class ExplorerNodesPropertiesWindowDataProvider : IPropertiesWindowDataProvider
   {
      /// <summary>
      /// The only data constant this provider needs; the manager unions these arrays across all
      /// providers to decide what to read from the active control.
      /// </summary>
      static readonly IDataConstant[] ourConstants = {TreeModelBrowser.TREE_MODEL_NODES};
      readonly SolutionFeaturePartsContainer mySolutionFeaturePartsContainer;

      public ExplorerNodesPropertiesWindowDataProvider(SolutionFeaturePartsContainer solutionFeaturePartsContainer)
      {
         mySolutionFeaturePartsContainer = solutionFeaturePartsContainer;
      }

      #region IPropertiesWindowDataProvider Members

      public IDataConstant[] SelectionContextDataConstants
      {
         get { return ourConstants; }
      }

      public object PresentData(IDataContext selectionContext)
      {
         var treeNodes = selectionContext.GetData(TreeModelBrowser.TREE_MODEL_NODES);
         if (treeNodes == null)
            return null;

         // Tree nodes whose DataValue is not an IExplorerNode are skipped; with several explorer
         // nodes selected only the first is shown.
         var explorerNode =
            treeNodes.SelectNotNull(node => node.DataValue as IExplorerNode).FirstOrDefault();
         if (explorerNode == null)
            return null;

         // Only providers that accept this node are kept, and providers overridden by other
         // components are removed, so a more specific provider can replace a general one.
         var nodeProviders =
            mySolutionFeaturePartsContainer.GetFeatureParts<INodePropertiesProvider>(
                                                                                     provider => provider.IsApplicable(explorerNode)).ToList()
                                           .FilterOverriddenComponents();
         // If several providers remain, the first one in the filtered list wins.
         var provider = nodeProviders.FirstOrDefault();

         if (provider == null)
            return null;

         return provider.GetProperties(explorerNode);
      }

      #endregion
   }

   [SolutionComponent]
   public class PropertiesWindowManager
   {
      private readonly Application.Threading.IShellLocks myShellLocks;
      private readonly Application.DataContext.DataContexts myDataContexts;
      private readonly IEnumerable<IPropertiesWindowDataProvider> myProviders;
      readonly IPsiFiles myPsiFiles;
      readonly Application.UI.ToolWindowManagement.ToolWindowInstance myToolWindowInstance;
      /// <summary>
      /// Set and cleared by the lifetime bracket of the tool window content, so it is non-null only
      /// while the window's control exists.
      /// </summary>
      Standalone.TabWell.PropertyGrid.PropertyGrid myPropertyGrid;
      /// <summary>
      /// Combined hash of the last selection values acted on; resetting it to Hash.ZERO forces the
      /// next poll to rebuild the view.
      /// </summary>
      Hash myCurrentSelectionHash;
      /// <summary>
      /// Hash code of the object currently in the grid, used to avoid reassigning an object with
      /// equal contents; zero means the grid was cleared.
      /// </summary>
      int myCurrentPresentationObjectHashCode;

      public PropertiesWindowManager(DataFlow.Lifetime lifetime, PropertiesToolWindowDescriptor descriptor,
                                     Application.UI.ToolWindowManagement.ToolWindowManager toolWindowManager, Application.Threading.IShellLocks shellLocks,
                                     Application.DataContext.DataContexts dataContexts, IEnumerable<IPropertiesWindowDataProvider> providers, Application.changes.ChangeManager changeManager,
                                     IPsiFiles psiFiles)
      {
         myShellLocks = shellLocks;
         myDataContexts = dataContexts;
         myProviders = providers;
         myPsiFiles = psiFiles;
         // The factory runs when the window content is created; the property grid lives for that
         // content's lifetime, not the component's.
         myToolWindowInstance = toolWindowManager.Classes[descriptor].RegisterInstance(lifetime, null, null, (lt, twi) =>
         {
            var propertyGrid = new Standalone.TabWell.PropertyGrid.PropertyGrid(lt)
                               {IsReadOnly = true, IsSummaryVisible = false};
            // Publishes the grid to UpdatePropertiesWindow only for the content's lifetime, and
            // nulls it on teardown so polling stops touching a disposed grid.
            lt.AddBracket(() => myPropertyGrid = propertyGrid, () => myPropertyGrid = null);
            return propertyGrid.UIElement;
         }
                                                                       );
         // Any model change may alter what a provider would present for the same selection, so the
         // hash is cleared to force a refresh.
         changeManager.Changed2.Advise(lifetime, args => myCurrentSelectionHash = Hash.ZERO);
         // Polls every 200 ms for the component's lifetime; each tick takes a read lock because
         // providers read PSI and solution data.
         Application.Threading.IThreadingEx.QueueRecurring(shellLocks, lifetime, "UpdatePropertiesWindow", System.TimeSpan.FromMilliseconds(200),
                            () => Application.Threading.IShellLocksEx.ExecuteWithReadLock(shellLocks,
                                                                                          UpdatePropertiesWindow
                               )
                           );
      }

      private void UpdatePropertiesWindow()
      {
         // Nothing to update until the window's control has been created.
         if (myPropertyGrid == null)
            return;

         // Waits for committed documents, because DeclaredElementNodePropertiesProvider asserts
         // that all documents are committed before resolving elements.
         if (!myPsiFiles.AllDocumentsAreCommitted)
            return;

         DataFlow.Lifetimes.Using(lt =>
         {
            // The data context is bound to lt and dies when this Using block ends, so values are
            // copied out before the providers run.
            var dataContext = myDataContexts.CreateOnActiveControl(lt);
            // Builds a de-duplicated set, so a constant shared by several providers is read and
            // hashed once.
            var constants =
               myProviders.SelectMany(x => x.SelectionContextDataConstants).ToJetHashSet();

            var values = new Util.Collections.HashMap<Application.DataContext.IDataConstant, object>();
            var hashes = new List<Hash>();
            foreach (var constant in constants)
            {
               var value = dataContext.GetRawData(constant);
               if (value == null)
                  continue;
               values[constant] = value;
               // Each value contributes its own hash code; the hashes are mixed commutatively, so
               // the iteration order of the set does not matter.
               hashes.Add(new Hash(value.GetHashCode()));
            }

            var newHash = Hash.CommutativeMix(hashes);
            // An unchanged hash skips all work; an empty selection also returns early and leaves
            // the grid showing its last object.
            if (newHash == myCurrentSelectionHash || values.IsEmpty())
               return;
            myCurrentSelectionHash = newHash;

            DataFlow.Lifetimes.Using(lt, lifetime =>
            {
               // Providers see only this snapshot of values, not the live control context.
               var selectionContext = new SelectionDataContext(lifetime, values);
               var presentationObjects =
                  myProviders.SelectNotNull(provider => provider.PresentData(selectionContext)).ToArray();

               // The grid shows an object only when exactly one provider returns one; with zero or
               // several results it is cleared.
               if (presentationObjects.Length == 1)
               {
                  int newId = presentationObjects[0].GetHashCode();
                  // Comparing hash codes keeps the grid from being reset when a provider returns a
                  // new object with the same contents; the grid data classes override GetHashCode
                  // for this.
                  if (newId != myCurrentPresentationObjectHashCode)
                  {
                     myCurrentPresentationObjectHashCode = newId;
                     myPropertyGrid.Instance = presentationObjects[0];
                  }
               }
               else
               {
                  myCurrentPresentationObjectHashCode = 0;
                  myPropertyGrid.Instance = null;
               }

            }
                                    );
         }
                                );
      }

      public void Activate()
      {
         // Creating the control first runs the content factory, which sets myPropertyGrid, so the
         // update below has a grid to fill.
         myToolWindowInstance.EnsureControlCreated();
         using (myShellLocks.UsingReadLock())
         {
            // Refreshes at once instead of waiting for the next 200 ms tick; it still returns
            // early if the selection hash has not changed.
            UpdatePropertiesWindow();
         }
         myToolWindowInstance.Show(true);
      }
   }

   /// <summary>
   /// Read-only data context over a fixed dictionary of captured selection values, passed to
   /// providers in place of the live context.
   /// </summary>
   public class SelectionDataContext : Application.DataContext.IDataContext
   {
      readonly IDictionary<Application.DataContext.IDataConstant, object> myValues;

      public SelectionDataContext(DataFlow.Lifetime lifetime, IDictionary<Application.DataContext.IDataConstant, object> values)
      {
         myValues = values;
         State = new Application.DataContext.DataContextState(lifetime, null);
      }

      T Application.DataContext.IDataContext.GetData<T>(Application.DataContext.DataConstant<T> dataConstant)
      {
         if (dataConstant == null)
            throw new System.ArgumentNullException("dataConstant");

         // Looks the constant up in the snapshot and casts the stored object to T.
         return (T) myValues.TryGetValue(dataConstant);
      }

      public Application.DataContext.DataContextState State { get; private set; }

      public bool IsEmpty
      {
         get { return myValues.IsEmpty(); }
      }

      public Application.DataContext.IDataContext Prolongate(DataFlow.Lifetime lifetime)
      {
         // The new context shares the same dictionary and differs only in lifetime.
         return new SelectionDataContext(lifetime, myValues);
      }
   }
}
