// Stand-in for the platform's culture context: it makes the resource managers of a culture.
using System.Reflection;
using JetBrains.Annotations;

namespace JetBrains.Application.I18n
{
  public class CultureContext
  {
    [NotNull]
    public JetResourceManager CreateResourceManager([NotNull] string baseName, [NotNull] Assembly assembly) => new JetResourceManager(baseName, assembly);
  }
}
