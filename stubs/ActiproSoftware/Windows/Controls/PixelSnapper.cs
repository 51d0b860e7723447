// Stand-in for Actipro's pixel snapper: a decorator that lays its child out on whole device pixels.
using System.Windows.Controls;

namespace ActiproSoftware.Windows.Controls
{
  public class PixelSnapper : Decorator
  {
  }
}
