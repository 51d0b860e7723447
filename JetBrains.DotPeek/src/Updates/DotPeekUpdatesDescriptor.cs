/*
 * Describes the product to the updates framework as ProductDetails.DotPeekStandalone and returns
 * false for LicenseRequired.
 */
using JetBrains.Application;
using JetBrains.Application.Parts;
using JetBrains.Application.Updates;

namespace JetBrains.DotPeek.Updates
{
  [ShellComponent(Instantiation.DemandAnyThreadSafe)]
  public class DotPeekUpdatesDescriptor : StandaloneUpdatesDescriptor
  {
    public DotPeekUpdatesDescriptor()
      : base(ProductDetails.DotPeekStandalone)
    {
    }

    public override bool LicenseRequired
    {
      get { return false; }
    }
  }
}
