// Stand-in for the platform's options page whose control the page builds itself.
using JetBrains.Annotations;
using JetBrains.Application.UI.Options;
using JetBrains.DataFlow;
using JetBrains.UI.CrossFramework;

namespace JetBrains.UI.Options.Helpers
{
  public abstract class AOptionsPage : IOptionsPage
  {
    protected AOptionsPage([NotNull] Lifetime lifetime, [NotNull] string pageId)
    {
    }

    /// <summary>What the options dialog shows for the page.</summary>
    public EitherControl Control { get; protected set; }

    public virtual bool OnOk() => true;
  }
}
