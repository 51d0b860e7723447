// Stand-in for the platform's presenter of a kind of occurrence as a popup menu item.
using JetBrains.Annotations;
using JetBrains.Application.UI.Controls.JetPopupMenu;

namespace JetBrains.ReSharper.Feature.Services.Occurrences
{
  public interface IOccurrencePresenter
  {
    /// <summary>Fills the item for the occurrence; false leaves it to another presenter.</summary>
    bool Present([NotNull] IMenuItemDescriptor descriptor, [NotNull] IOccurrence occurrence, OccurrencePresentationOptions options);

    bool IsApplicable([NotNull] IOccurrence occurrence);
  }
}
