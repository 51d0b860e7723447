// Stand-in for the platform's marking of the parts (name, type, parameters) of a presented declared element.
namespace JetBrains.ReSharper.Feature.Services.Occurences.Presentation
{
  public class DeclaredElementPresenterMarking
  {
  }
}
