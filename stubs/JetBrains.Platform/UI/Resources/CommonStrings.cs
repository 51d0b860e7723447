// Stand-in for the platform's common strings: the text that the program shows.
namespace JetBrains.UI.Resources
{
  public static class CommonStrings
  {
    public static string Feedback_ProductFeedbackOptionPageTitle => "Product Feedback";
  }
}
