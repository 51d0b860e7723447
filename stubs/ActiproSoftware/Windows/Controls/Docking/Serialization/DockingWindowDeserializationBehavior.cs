// Stand-in for Actipro's choice of how windows named in a layout are restored.
using System;

namespace ActiproSoftware.Windows.Controls.Docking.Serialization
{
  [Flags]
  public enum DockingWindowDeserializationBehavior { None = 0, RestoreUsingDeserializationHandler = 1, AutoCreateFromDescriptorString = 2 }
}
