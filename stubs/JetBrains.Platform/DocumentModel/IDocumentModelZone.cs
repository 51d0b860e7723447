// Stand-in for the platform's zone of the document model.
using JetBrains.Application.BuildScript.Application.Zones;

namespace JetBrains.DocumentModel
{
  public interface IDocumentModelZone : IZone
  {
  }
}
