// Stand-in for the platform's list of licences that a product's packages may be shipped under.
namespace JetBrains.Application.BuildScript.Compile
{
  public enum LicensesApprovedByLegalTeam
  {
    DotPeek
  }
}
