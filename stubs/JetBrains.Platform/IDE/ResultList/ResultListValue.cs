// Stand-in for the platform's current result list (the results that next/previous walk through).
namespace JetBrains.IDE.ResultList
{
  [JetBrains.Application.ShellComponent]
  public class ResultListValue
  {
  }
}
