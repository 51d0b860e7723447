using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;

namespace JetBrains.Platform.Test.Integration.FrameworkCommon.Server
{
  [Serializable]
  public class CustomSerializationContainer
  {
    private readonly byte[] myBytes;

    /// <summary>
    /// Serializes object once in this class constructor
    /// and deserializes it every time you call Unwrap. If you need the
    /// object often, unwrap it once and keep it in a variable
    /// </summary>
    private CustomSerializationContainer(object value)
    {
      myBytes = Serialize(value);
    }

    /// <summary>
    /// As the name explains, unwrap the CustomSerializationContainer storing inside
    /// </summary>
    public object Unwrap()
    {
      return Deserialize(myBytes);
    }

    /// <summary>
    /// Wrap an object into CustomSerializationContainer
    /// </summary>
    public static CustomSerializationContainer Wrap(object value)
    {
      return new CustomSerializationContainer(value);
    }

    public static object Unwrap(object value)
    {
      var obj = value as CustomSerializationContainer;
      return obj == null ? value : obj.Unwrap();
    }

    /// <summary>
    /// Wrap an array of objects into CustomSerializationContainer
    /// </summary>
    public static object[] WrapArray(object[] methodParams)
    {
      return methodParams == null ? null : methodParams.Select(p => Wrap(p)).ToArray();
    }

    public static object[] UnwrapArray(object[] methodParams)
    {
      return methodParams == null ? null : methodParams.Select(Unwrap).ToArray();
    }

    private static byte[] Serialize (object value)
    {
      if (value == null)
        return null;

      var binaryFormatter = new BinaryFormatter {
        AssemblyFormat = FormatterAssemblyStyle.Simple 
      };

      using (var stream = new MemoryStream()) {
        binaryFormatter.Serialize (stream, value);
        return stream.ToArray();
      }
    }

    private static object Deserialize (byte[] data)
    {
      if (data == null)
        return null;

      var binaryFormatter = new BinaryFormatter {
        Binder = CurrentDomainBinder.Instance, 
        AssemblyFormat = FormatterAssemblyStyle.Simple
      };

      using (var stream = new MemoryStream (data)) {
        return binaryFormatter.Deserialize (stream);
      }
    }

    class CurrentDomainBinder : SerializationBinder
    {
      public static readonly SerializationBinder Instance = new CurrentDomainBinder();

      public override Type BindToType (string assemblyName, string typeName)
      {
        foreach (Assembly assebmly in AppDomain.CurrentDomain.GetAssemblies())
          if (assebmly.FullName == assemblyName)
            return assebmly.GetType(typeName);
        
        return null;
      }
    }
  }
}
