// Stand-in for the platform's choice of the parts a container takes.
namespace JetBrains.Application.Parts
{
  public enum PartsSelector
  {
    All
  }
}
