// Stand-in for the platform's fallback resource manager, used while no culture context is set: it answers each key with the key.
using System.Globalization;
using JetBrains.Annotations;

namespace JetBrains.Application.I18n
{
  public class ErrorJetResourceManager : JetResourceManager
  {
    private ErrorJetResourceManager() : base(null, null) { }

    [NotNull] public static readonly ErrorJetResourceManager Instance = new ErrorJetResourceManager();

    public override string GetString(string key, CultureInfo culture) => key;
  }
}
