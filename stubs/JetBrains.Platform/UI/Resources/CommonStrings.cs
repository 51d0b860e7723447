// Stand-in for the platform's common strings; the table is missing, so each text is its key.
namespace JetBrains.UI.Resources
{
  public static class CommonStrings
  {
    public static string Feedback_ProductFeedbackOptionPageTitle => nameof(Feedback_ProductFeedbackOptionPageTitle);
  }
}
