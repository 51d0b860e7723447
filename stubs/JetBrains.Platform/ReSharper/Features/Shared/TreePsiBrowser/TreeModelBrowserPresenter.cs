// Stand-in for the platform's presenter of tree browser nodes: the presenter registered last for the value's type presents it;
// what none gives a caption is presented by the node's value, and a declared element by its name.
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.CommonControls;
using JetBrains.ReSharper.Feature.Services.Occurences.Presentation;
using JetBrains.ReSharper.Feature.Services.Util;
using JetBrains.ReSharper.Psi;
using JetBrains.TreeModels;
using JetBrains.UI.TreeView;

namespace JetBrains.ReSharper.Features.Shared.TreePsiBrowser
{
  public class TreeModelBrowserPresenter : StructuredPresenter<TreeModelNode, IPresentableItem>
  {
    private readonly List<KeyValuePair<Type, Action<object, IPresentableItem, TreeModelNode, PresentationState>>> myPresenters =
      new List<KeyValuePair<Type, Action<object, IPresentableItem, TreeModelNode, PresentationState>>>();

    [NotNull] public static readonly UI.RichText.TextStyle AdditionalInfoTextStyle = UI.RichText.TextStyle.FromForeColor(System.Drawing.SystemColors.GrayText);

    public bool DrawElementExtensions { get; set; }

    protected void Present<T>([NotNull] Action<T, IPresentableItem, TreeModelNode, PresentationState> presenter)
    {
      myPresenters.Add(new KeyValuePair<Type, Action<object, IPresentableItem, TreeModelNode, PresentationState>>(typeof(T), (v, i, n, s) => presenter((T) v, i, n, s)));
    }

    [CanBeNull]
    protected virtual object Unwrap([CanBeNull] object value) => value;

    public override void UpdateItem(object value, TreeModelNode structureElement, IPresentableItem item, PresentationState state)
    {
      value = Unwrap(value);
      if (value == null) return;
      for (var i = myPresenters.Count - 1; i >= 0; i--)
        if (myPresenters[i].Key.IsInstanceOfType(value))
        {
          myPresenters[i].Value(value, item, structureElement, state);
          break;
        }
      if (item.RichText != null) return;
      if (value is TreeModelNode node && node.DataValue != null && node.DataValue != value)
        UpdateItem(node.DataValue, structureElement, item, state);
      else if (value is IDeclaredElement element)
        item.RichText = DeclaredElementMenuItemFormatter.FormatText(element, PresentationUtil.GetPresentationLanguage(element), out _);
    }
  }
}
