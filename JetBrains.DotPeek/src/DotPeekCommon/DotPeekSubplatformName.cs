using JetBrains.Application.BuildScript.Solution;
using JetBrains.Util;

namespace JetBrains.DotPeekCommon.BuildScript
{
  /// <summary>
  /// The name of the subplatform that holds the program's own assemblies, by which the build steps find it.
  /// </summary>
  public static class DotPeekSubplatformName
  {
    public static readonly SubplatformName Name = new SubplatformName((RelativePath) @"dotPeek\src");
  }
}
