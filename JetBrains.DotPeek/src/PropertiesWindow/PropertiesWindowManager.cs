/*
 * Drives the read-only properties panel. The constructor registers the tool window, whose content
 * factory creates a PropertyGrid that myPropertyGrid holds only while the window content lives. It
 * also starts a 200 ms recurring task that runs UpdatePropertiesWindow under a read lock. Each
 * update reads every data constant the providers ask for from the active control, skips work when
 * the combined hash of those values is unchanged, and otherwise shows the single object the
 * providers return. Any ChangeManager change clears the stored hash, so the next tick rebuilds the
 * view.
 */
using JetBrains.Application.DataContext;
using JetBrains.UI.ToolWindowManagement;
using JetBrains.Application.changes;
using JetBrains.Application.Threading;
using JetBrains.DataFlow;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Psi.Files;
using JetBrains.Standalone.TabWell.PropertyGrid;
using JetBrains.UI.Icons;
using JetBrains.Util;
using JetBrains.Util.Collections;
using System;
using System.Collections.Generic;
using System.Linq;

namespace JetBrains.DotPeek.PropertiesWindow
{
  [SolutionComponent]
  public class PropertiesWindowManager
  {
    private readonly IShellLocks myShellLocks;
    private readonly DataContexts myDataContexts;
    private readonly IEnumerable<IPropertiesWindowDataProvider> myProviders;
    private readonly IPsiFiles myPsiFiles;

    private readonly ToolWindowInstance myToolWindowInstance;
    private PropertyGrid myPropertyGrid;

    /// <summary>
    /// Order-independent mix of the current selection values' hash codes; Hash.ZERO forces the next
    /// update to re-query the providers.
    /// </summary>
    private Hash myCurrentSelectionHash;
    /// <summary>
    /// Hash code of the object shown now; set to 0 when the grid is cleared.
    /// </summary>
    private int myCurrentPresentationObjectHashCode;

    public PropertiesWindowManager(Lifetime lifetime, PropertiesToolWindowDescriptor descriptor,
      ToolWindowManager toolWindowManager, IShellLocks shellLocks, DataContexts dataContexts,
      IEnumerable<IPropertiesWindowDataProvider> providers, ChangeManager changeManager, IPsiFiles psiFiles)
    {
      myShellLocks = shellLocks;
      myDataContexts = dataContexts;
      myProviders = providers;
      myPsiFiles = psiFiles;

      myToolWindowInstance = toolWindowManager.Classes[descriptor].RegisterInstance(lifetime, null, null, (lt, twi) =>
        {
          var propertyGrid = new PropertyGrid(lt) {IsReadOnly = true, IsSummaryVisible = false};
          // The bracket sets the field when the content lifetime starts and clears it when that
          // lifetime ends, so updates return early while the window content is gone.
          lt.AddBracket(() => myPropertyGrid = propertyGrid, () => myPropertyGrid = null);
          return propertyGrid.UIElement;
        }
      );

      // Resetting the hash makes the next tick query the providers again even when the same
      // objects stay selected, so edits show up in the panel.
      changeManager.Changed2.Advise(lifetime, args => { myCurrentSelectionHash = Hash.ZERO; });

      // Each tick takes a read lock around the update; Activate does the same when it updates
      // directly.
      shellLocks.QueueRecurring(lifetime, "UpdatePropertiesWindow", TimeSpan.FromMilliseconds(200), () =>
      {
        shellLocks.ExecuteWithReadLock(() =>
        {
          UpdatePropertiesWindow();
        });
      });
    }

    private void UpdatePropertiesWindow()
    {
      if (myPropertyGrid == null)
        return;

      // Skips the tick while documents have uncommitted changes; the stored hash is untouched, so
      // a later tick retries.
      if (!myPsiFiles.AllDocumentsAreCommitted)
        return;

      Lifetimes.Using(lt =>
      {
        // The data context is tied to lt and is released when this update ends.
        var dataContext = myDataContexts.CreateOnActiveControl(lt);

        // Constants requested by several providers are collapsed into one set, so each is read
        // once.
        var dataConstants =
          myProviders.SelectMany(x => x.SelectionContextDataConstants).ToJetHashSet();

        IDictionary<IDataConstant, object> values = new HashMap<IDataConstant, object>();

        var hashes = new List<Hash>();
        foreach (var dataConstant in dataConstants)
        {
          // Null values are left out of both the dictionary and the hash list, so a selection with
          // no data leaves values empty and returns below.
          var value = dataContext.GetRawData(dataConstant);
          if (value != null)
          {
            values[dataConstant] = value;
            hashes.Add(new Hash(value.GetHashCode()));
          }
        }

        // CommutativeMix does not depend on order; for example, values A and B give the same mix
        // whichever is read first.
        var newSelectionHash = Hash.CommutativeMix(hashes);

        // An unchanged hash means nothing to do; an empty selection also returns, leaving the grid
        // and the stored hash as they were.
        if (newSelectionHash == myCurrentSelectionHash || values.IsEmpty())
          return;

        myCurrentSelectionHash = newSelectionHash;

        Lifetimes.Using(lt, lifetime =>
        {
          var selectionContext = new SelectionDataContext(lifetime, values);
          // Every provider gets the same selection context; providers that return null are
          // dropped.
          var objects = myProviders.SelectNotNull(provider => provider.PresentData(selectionContext)).ToArray();

          // The grid shows one instance, so only exactly one object is shown; none or several
          // clear the grid.
          if (objects.Length == 1)
          {
            var objectHashCode = objects[0].GetHashCode();
            // The grid is reassigned only when the object's hash code differs from the one shown.
            if (objectHashCode != myCurrentPresentationObjectHashCode)
            {
              myCurrentPresentationObjectHashCode = objectHashCode;
              myPropertyGrid.Instance = objects[0];
            }
          }
          else
          {
            myCurrentPresentationObjectHashCode = 0;
            myPropertyGrid.Instance = null;
          }
        });
      });
    }

    /// <summary>
    /// Creates the window content first, so the factory has set myPropertyGrid before the immediate
    /// update, then shows the window. The update takes a read lock here as the recurring task does.
    /// </summary>
    public void Activate()
    {
      myToolWindowInstance.EnsureControlCreated();
      using (myShellLocks.UsingReadLock())
      {
        UpdatePropertiesWindow();
      }
      myToolWindowInstance.Show();
    }
  }

  /// <summary>
  /// Data context over the values captured in one update, through which providers read the
  /// selection with GetData.
  /// </summary>
  public class SelectionDataContext : IDataContext
  {
    private readonly IDictionary<IDataConstant, object> myValues;

    public SelectionDataContext(Lifetime lifetime, IDictionary<IDataConstant, object> values)
    {
      myValues = values;
      State = new DataContextState(lifetime);
    }

    T IDataContext.GetData<T>(DataConstant<T> dataConstant)
    {
      if (dataConstant == null) throw new ArgumentNullException("dataConstant");
      // Only constants collected in the current update can be found here.
      return (T) myValues.TryGetValue(dataConstant);
    }

    public DataContextState State { get; private set; }

    public bool IsEmpty => myValues.IsEmpty();

    /// <summary>
    /// Not supported, so the context cannot be extended past the update that created it.
    /// </summary>
    public IDataContext Prolongate(Lifetime lifetime)
    {
      throw new NotSupportedException();
    }
  }
}
