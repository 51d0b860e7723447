// Stand-in for the platform's mark of an occurrence presenter; the shell creates each one.
using JetBrains.Application;

namespace JetBrains.ReSharper.Feature.Services.Occurrences
{
  public class OccurrencePresenterAttribute : ShellFeaturePartAttribute
  {
  }
}
