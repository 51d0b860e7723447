// Stand-in for the platform's state of the error-stripe indicator of a text control.
namespace JetBrains.TextControl
{
  public enum ErrorStripeIndicatorState
  {
    NONE,
    SUCCESS,
    WARNINGS,
    ERRORS,
    IN_PROGRESS
  }
}
