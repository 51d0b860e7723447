// Stand-in for the platform's account of the rows that a document change touched.
namespace JetBrains.TextControl.Impl
{
  public class RowModelChangeInfo
  {
  }
}
