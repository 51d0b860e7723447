/*
 * Declares a contract for turning the current selection context into an object for the Properties
 * window.
 */
using JetBrains.Annotations;
using JetBrains.Application.DataContext;

namespace JetBrains.DotPeek.PropertiesWindow
{
  public interface IPropertiesWindowDataProvider
  {
    IDataConstant[] SelectionContextDataConstants { get; }

    [CanBeNull]
    object PresentData([NotNull] IDataContext selectionContext);
  }
}
