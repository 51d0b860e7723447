// Stand-in for the platform's registry of named highlighting attributes.
namespace JetBrains.TextControl.DocumentMarkup
{
  public interface IHighlightingAttributeRegistry
  {
  }
}
