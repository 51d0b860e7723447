// Stand-in for the platform's build artifact that names the licence of the files a subplatform ships (not run here).
using JetBrains.Annotations;
using JetBrains.Application.BuildScript.Solution;
using JetBrains.Build;
using JetBrains.Util;

namespace JetBrains.Application.BuildScript.Compile
{
  public sealed class SubplatformThirdPartyLicenseInfo : IArtifact
  {
    public SubplatformThirdPartyLicenseInfo([NotNull] SubplatformName subplatform, [NotNull] LibraryLicenseEntry license, [NotNull] params RelativePath[] files)
    {
      Subplatform = subplatform;
      License = license;
      Files = files;
    }

    [NotNull] public SubplatformName Subplatform { get; }
    [NotNull] public LibraryLicenseEntry License { get; }
    [NotNull] public RelativePath[] Files { get; }
  }
}
