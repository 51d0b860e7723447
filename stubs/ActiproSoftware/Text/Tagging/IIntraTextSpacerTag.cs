// Stand-in for Actipro's tag that reserves space inside a line of text.
using System.Windows;

namespace ActiproSoftware.Text.Tagging
{
  public interface IIntraTextSpacerTag : ITag
  {
    object Key { get; }

    Size Size { get; }

    double Baseline { get; }
  }
}
