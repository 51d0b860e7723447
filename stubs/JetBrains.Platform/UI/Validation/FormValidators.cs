// Stand-in for the platform's validators of form fields.
using JetBrains.Application;

namespace JetBrains.UI.Validation
{
  [ShellComponent]
  public class FormValidators
  {
  }
}
