// Stand-in for the platform's presenter of a kind of occurrence as a popup menu item.
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.Application.UI.Controls.JetPopupMenu;
using JetBrains.ReSharper.Feature.Services.Occurences.Presentation;
using JetBrains.ReSharper.Feature.Services.Util;
using JetBrains.ReSharper.Psi;
using JetBrains.UI.RichText;

namespace JetBrains.ReSharper.Feature.Services.Occurrences
{
  public interface IOccurrencePresenter
  {
    /// <summary>Fills the item for the occurrence; false leaves it to another presenter.</summary>
    bool Present([NotNull] IMenuItemDescriptor descriptor, [NotNull] IOccurrence occurrence, OccurrencePresentationOptions options);

    bool IsApplicable([NotNull] IOccurrence occurrence);
  }

  public static class OccurrencePresenterEx
  {
    /// <summary>By the first presenter that takes the occurrence; a declared element by its menu text, with where it is declared.</summary>
    [NotNull]
    public static MenuItemDescriptor Present([NotNull] this IEnumerable<IOccurrencePresenter> presenters, [NotNull] IOccurrence occurrence)
    {
      var item = new MenuItemDescriptor { Tag = occurrence, Text = occurrence.DumpToString() };
      if (presenters.Any(presenter => presenter.IsApplicable(occurrence) && presenter.Present(item, occurrence, occurrence.PresentationOptions))) return item;
      if (occurrence is DeclaredElementOccurrence found && found.GetDeclaredElement() is IClrDeclaredElement element)
      {
        item.Text = DeclaredElementMenuItemFormatter.FormatText(element, PresentationUtil.GetPresentationLanguage(element), out _);
        var container = element.GetContainingType()?.ClrName ?? (element as ITypeElement)?.GetContainingNamespace().QualifiedName;
        item.ShortcutText = string.IsNullOrEmpty(container) ? null : new RichText("(in " + container + ")");
      }
      return item;
    }
  }
}
