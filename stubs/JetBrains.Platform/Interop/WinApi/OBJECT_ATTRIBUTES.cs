// Stand-in for the platform's NT object attributes (OBJECT_ATTRIBUTES, ntdef.h).
namespace JetBrains.Interop.WinApi
{
  public unsafe struct OBJECT_ATTRIBUTES
  {
    public uint Length;
    public void* RootDirectory;
    public void* ObjectName;
    public uint Attributes;
    public void* SecurityDescriptor;
    public void* SecurityQualityOfService;

    public static OBJECT_ATTRIBUTES NewWithLength() => new OBJECT_ATTRIBUTES { Length = (uint) sizeof(OBJECT_ATTRIBUTES) };
  }
}
