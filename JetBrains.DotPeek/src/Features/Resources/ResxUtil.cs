/*
 * Converts a binary .resources stream into ResX XML text, writing one entry per resource key.
 */
using System;
using System.IO;
using System.Resources;

namespace JetBrains.DotPeek.Features.Resources
{
  public static class ResxUtil
  {
    public static string PresentResxFromBinaryResources(Stream resourcesStream)
    {
      var stringWriter = new StringWriter();
      var resourceReader = new ResourceReader(resourcesStream);
      using (var xmlWriter = new ResXResourceWriter(stringWriter))
      {
        var enumerator = resourceReader.GetEnumerator();
        while (enumerator.MoveNext())
        {
          var key = (string) enumerator.Key;
          string typeName;
          byte[] data;
          resourceReader.GetResourceData(key, out typeName, out data);
          // GetResourceData reports non-primitive types without the ResourceTypeCode. prefix.
          // Those entries are written as file references that carry only the key and type name,
          // not the data.
          if (!IsPrimitiveResourceType(typeName))
          {
            xmlWriter.AddResource(new ResXDataNode(key, new ResXFileRef(key, typeName)));
            continue;
          }
          var value = enumerator.Value;
          // Primitive entries are written by value, except streams, which also become file
          // references.
          if (value is string)
            xmlWriter.AddResource(key, (string) value);
          else if (value is Stream)
            xmlWriter.AddResource(new ResXDataNode(key, new ResXFileRef(key, typeName)));
          else
            xmlWriter.AddResource(key, value);
        }
      }
      // This is read only after the using block, because disposing the ResXResourceWriter is what
      // writes the XML into stringWriter.
      return stringWriter.ToString();
    }

    private static bool IsPrimitiveResourceType(string typeName)
    {
      return typeName != null && typeName.StartsWith("ResourceTypeCode.", StringComparison.Ordinal);
    }
  }
}
