/*
 * Build step that yields one single-exe standalone launcher host artifact branded with the product
 * icon, the logo and the high-DPI logo.
 */
using System.Collections.Generic;
using JetBrains.Application.BuildScript.Install.Launcher;
using JetBrains.Build;
using JetBrains.DotPeek.BuildScript.Install;
using JetBrains.DotPeekCommon.src;
using JetBrains.Util;
using JetBrains.Util.dataStructures;

namespace JetBrains.DotPeek.Install
{
    public static class DotPeekHostInstaller
    {
        [BuildStep]
        public static IEnumerable<SingleExeStandaloneLauncherHostArtifact> DotPeekLauncherSingleExePack()
        {
            // The called DotPeekHostInstaller is the class in the BuildScript.Install namespace,
            // not this one; the byte-array resources are wrapped as immutable chunked streams so
            // they are not copied.
            yield return new SingleExeStandaloneLauncherHostArtifact(
                BuildScript.Install.DotPeekHostInstaller.Artifact(
                    new ByteArrayIcon(DotPeekProductResources.ProductIcon),
                    ChunkedMemoryStream.CreateOnUserBuffersGuaranteedImmutable(DotPeekProductResources.ProductLogo),
                    ChunkedMemoryStream.CreateOnUserBuffersGuaranteedImmutable(DotPeekProductResources.ProductLogoHighDpi)));
        }
    }
}
