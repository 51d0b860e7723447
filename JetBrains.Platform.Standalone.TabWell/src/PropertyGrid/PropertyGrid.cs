/*
 * Wraps an Actipro PropertyGrid control behind a small API: the object to inspect, summary and
 * read-only switches, and the control itself as a UIElement for placing in a WPF tree. The
 * required lifetime clears the selected object when it terminates.
 */
using System;
using ActiproSoftware.Windows.Controls.PropertyGrid;
using JetBrains.Annotations;
using JetBrains.DataFlow;
using JetBrains.Util;

namespace JetBrains.Standalone.TabWell.PropertyGrid
{
  public class PropertyGrid
  {
    #region Fields

    private readonly ActiproSoftware.Windows.Controls.PropertyGrid.PropertyGrid myPropertyGrid;

    #endregion

    #region Constructors/Destructors

    public PropertyGrid([NotNull] Lifetime lifetime)
    {
      if (lifetime == null)
      {
        throw new ArgumentNullException("lifetime");
      }

      myPropertyGrid = new ActiproSoftware.Windows.Controls.PropertyGrid.PropertyGrid();

      // Drops the grid's reference to the inspected object when the lifetime ends.
      lifetime.AddAction(() =>
      {
        myPropertyGrid.SelectedObject = null;
      });
    }

    #endregion

    #region Properties

    public object Instance
    {
      get { return myPropertyGrid.SelectedObject; }
      set { myPropertyGrid.SelectedObject = value; }
    }


    public bool IsSummaryVisible
    {
      get { return myPropertyGrid.IsSummaryVisible; }
      set { myPropertyGrid.IsSummaryVisible = value; }
    }

    public bool IsReadOnly
    {
      get { return myPropertyGrid.IsReadOnly; }
      set { myPropertyGrid.IsReadOnly = value; }
    }

    public System.Windows.UIElement UIElement
    {
      get { return myPropertyGrid; }
    }

    #endregion
  }
}
