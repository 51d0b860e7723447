// Stand-in for the platform's processor architecture of the system.
using System;
using JetBrains.Interop.WinApi;

namespace JetBrains.Util.Interop
{
  public static class ProcessorUtil
  {
    public static ProcessorArchitecture NativeArchitecture
      => Environment.Is64BitOperatingSystem ? ProcessorArchitecture.PROCESSOR_ARCHITECTURE_AMD64 : ProcessorArchitecture.PROCESSOR_ARCHITECTURE_INTEL;
  }
}
