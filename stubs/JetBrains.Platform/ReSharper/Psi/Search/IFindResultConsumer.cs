// Stand-in for the platform's consumer of what a search finds, and a consumer that keeps what it is handed.
using System.Collections.Generic;
using JetBrains.Annotations;

namespace JetBrains.ReSharper.Psi.Search
{
  public interface IFindResultConsumer
  {
    void Accept([NotNull] IDeclaredElement element);
  }

  internal class FoundElements : IFindResultConsumer
  {
    public readonly List<IDeclaredElement> Elements = new List<IDeclaredElement>();
    public void Accept(IDeclaredElement element) => Elements.Add(element);
  }
}
