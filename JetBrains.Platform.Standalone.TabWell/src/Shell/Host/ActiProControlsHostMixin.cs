/*
 * A host mixin that, at host initialization, calls ActiproActivator.Advertise through
 * CatchAsAlgorithmError, using a logger created for ActiproActivator.
 */
using JetBrains.Application.Environment.HostParameters;
using JetBrains.DataFlow;
using JetBrains.Platform.ActiproActivator;
using JetBrains.Util;
using JetBrains.Util.Logging;

namespace JetBrains.Standalone.TabWell.Shell.Host
{
    public class ActiproControlsHostMixin : IInitAppHostMixin
    {
        /// <summary>
        /// The lifetime is not used; initialization only advertises the license.
        /// </summary>
        void IInitAppHostMixin.InitHost(Lifetime lifetime)
        {
            AdvertiseLicense();
        }

        private static void AdvertiseLicense()
        {
        ILoggerEx.CatchAsAlgorithmError(
          Logger.GetLogger(typeof(ActiproActivator)), ActiproActivator.Advertise);
    }

        HostInitLevels IInitAppHostMixin.Priority
        {
            get { return (HostInitLevels) (-10000); }
        }
    }
}
