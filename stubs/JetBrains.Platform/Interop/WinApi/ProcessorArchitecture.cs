// Stand-in for the platform's processor architecture (PROCESSOR_ARCHITECTURE_*, winnt.h).
namespace JetBrains.Interop.WinApi
{
  public enum ProcessorArchitecture : ushort
  {
    PROCESSOR_ARCHITECTURE_INTEL = 0,
    PROCESSOR_ARCHITECTURE_AMD64 = 9,
  }
}
