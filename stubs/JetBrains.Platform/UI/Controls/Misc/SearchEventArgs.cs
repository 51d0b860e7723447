// Stand-in for the platform's arguments of a search box's search.
using System;

namespace JetBrains.UI.Controls.Misc
{
  public class SearchEventArgs : EventArgs
  {
  }
}
