/*
 * Supplies third-party license information to the build through a static build step. It yields one
 * entry for the subplatform rooted at dotPeek/src.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.Application.BuildScript.Compile;
using JetBrains.Application.BuildScript.Solution;
using JetBrains.Build;
using JetBrains.Util;

namespace JetBrains.DotPeek.BuildScript {
  [UsedImplicitly]
  public class DotPeekLicenseProvider {
    [BuildStep]
    public static IEnumerable<SubplatformThirdPartyLicenseInfo> GetLicenses() {
      var subplatformName = new SubplatformName(RelativePath.Parse(@"dotPeek/src"));

      // This single entry attaches the package license to the three executables listed after it.
      yield return new SubplatformThirdPartyLicenseInfo(subplatformName, LibraryLicenseEntry.CreateJetBrainsPackageLicense(subplatformName, LicensesApprovedByLegalTeam.DotPeek),
        RelativePath.Parse("dotPeek32.exe"), RelativePath.Parse("dotPeek64.exe"), RelativePath.Parse("dotPeek64a.exe"));
    }
  }
}
