// Stand-in for the platform's record of the licence of a library that a build ships.
using JetBrains.Annotations;
using JetBrains.Application.BuildScript.Solution;

namespace JetBrains.Application.BuildScript.Compile
{
  public sealed class LibraryLicenseEntry
  {
    private LibraryLicenseEntry([NotNull] SubplatformName subplatform, LicensesApprovedByLegalTeam license)
    {
      Subplatform = subplatform;
      License = license;
    }

    [NotNull] public SubplatformName Subplatform { get; }

    public LicensesApprovedByLegalTeam License { get; }

    /// <summary>The licence of the maker's own package of a subplatform.</summary>
    [NotNull]
    public static LibraryLicenseEntry CreateJetBrainsPackageLicense([NotNull] SubplatformName subplatform, LicensesApprovedByLegalTeam license)
      => new LibraryLicenseEntry(subplatform, license);
  }
}
