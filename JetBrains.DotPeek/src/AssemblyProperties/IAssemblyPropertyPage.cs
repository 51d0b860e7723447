/*
 * Declares a page that builds a lifetime-bound control showing properties for one assembly
 * location.
 */
using JetBrains.DataFlow;
using JetBrains.Metadata.Reader.API;
using JetBrains.UI.CrossFramework;

namespace JetBrains.DotPeek.AssemblyProperties
{
  public interface IAssemblyPropertyPage
  {
    EitherControl CreatePresentation(Lifetime lifetime, IAssemblyLocation location);
  }
}
