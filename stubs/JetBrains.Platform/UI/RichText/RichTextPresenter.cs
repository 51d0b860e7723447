// Stand-in for the platform's WPF element that shows a rich text.
using System.Windows;
using System.Windows.Controls;
using JetBrains.Annotations;

namespace JetBrains.UI.RichText
{
  public class RichTextPresenter : Control
  {
    public RichTextPresenter([NotNull] RichText text) { Text = text; }

    [NotNull] public RichText Text { get; }
    public bool IsAutoContrasted { get; set; }
    public TextWrapping TextWrapping { get; set; }
  }
}
