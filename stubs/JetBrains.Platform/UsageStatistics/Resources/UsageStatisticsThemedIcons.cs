// Stand-in for the platform's themed icons of usage statistics; the images are blank here.
using JetBrains.UI.Icons.CompiledIcons;

namespace JetBrains.UsageStatistics.Resources
{
  public sealed class UsageStatisticsThemedIcons
  {
    public sealed class ProductUsagePage : CompiledIconClass
    {
    }
  }
}
