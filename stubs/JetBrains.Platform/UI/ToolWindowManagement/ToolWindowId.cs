// Stand-in for the platform's tool window id: the product's name and an id that is the same in every product.
namespace JetBrains.UI.ToolWindowManagement
{
  public class ToolWindowId
  {
    public ToolWindowId(string productName, string productNeutralId)
    {
      ProductName = productName;
      ProductNeutralId = productNeutralId;
    }

    public string ProductName { get; }
    public string ProductNeutralId { get; }
    public string StringId => ProductName + "." + ProductNeutralId;
  }
}
