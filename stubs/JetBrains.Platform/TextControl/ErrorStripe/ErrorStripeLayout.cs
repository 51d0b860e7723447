// Stand-in for the platform's places where the error stripe of a text control can be laid out.
using System;

namespace JetBrains.TextControl.ErrorStripe
{
  [Flags]
  public enum ErrorStripeLayout
  {
    Right = 1
  }
}
