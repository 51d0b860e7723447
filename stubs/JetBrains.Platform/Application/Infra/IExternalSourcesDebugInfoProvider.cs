// Stand-in for the platform's providers of the external-sources diagnostics dump: each writes its part of the text.
using System.IO;
using JetBrains.Annotations;

namespace JetBrains.Application.Infra
{
  public interface IExternalSourcesDebugInfoProvider
  {
    void Dump([NotNull] TextWriter sw);
  }
}
