// Stand-in for the platform's control of a context notification.
using System.Windows.Controls;

namespace JetBrains.UI.ContextNotifications
{
  public class ContextNotificationControl : UserControl
  {
  }
}
