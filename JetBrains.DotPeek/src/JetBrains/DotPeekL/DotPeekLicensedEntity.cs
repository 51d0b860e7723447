/*
 * Describes the product to the environment's license checking as a licensed entity. It supplies
 * fixed technical and display names, a product code, version values taken from GlobalDefines, and
 * one signature string. The evaluation, user-license and purchase-URL members return null, and the
 * license-server and account lists are empty, so none of those options is offered. ZoneMarker
 * declares that components in this namespace require IDotPeekEnvironmentZone.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.Application.BuildScript;
using JetBrains.Application.BuildScript.Application.Zones;
using JetBrains.Application.Environment;
using JetBrains.Application.License2;
using JetBrains.Application.Environment.LicenseCheck;
using static JetBrains.DotPeekCommon.Resources.DotPeekThemedIcons;
using JetBrains.DotPeekCommon.BuildScript;
using JetBrains.Util;

namespace JetBrains.DotPeekL
{
    [EnvironmentComponent]
    [LicensedEntityIcons(typeof(DotPeekGeneral), typeof(DotPeekGeneral))]
    public class DotPeekLicensedEntity : ILicensedEntity, IZoneLicenseChecker
    {
        public DotPeekLicensedEntity()
        {
            Signatures = new[]
              {
                "LICENSE_SIGNATURE_PLACEHOLDER"
              };

            // Empty lists rather than null, so callers can enumerate them and simply find no
            // entries.
            LicenseServer = EmptyList<ISupportsLicenseServer>.Instance;
            JetBrainsAccount = EmptyList<ISupportsJetBrainsAccount>.Instance;            
        }

        public IEnumerable<string> Signatures { get; private set; }

        public string TechnicalName
        {
            get { return "dotPeek"; }
        }

        public string PresentableName
        {
            get { return "dotPeek"; }
        }

        public System.Version EntityVersion
        {
            get { return GlobalDefines.Version4; }
        }

        public string EntityMarketingVersionString
        {
            get { return GlobalDefines.FullMarketingVersionString; }
        }

        public ISupportsEvaluation Evaluation
        {
            // Null here means no evaluation mode is offered.
            get { return null; }
        }

        public ISupportsUserLicense UserLicense
        {
            get { return null; }
        }

        public IEnumerable<ISupportsLicenseServer> LicenseServer { get; private set; }

        public IEnumerable<ISupportsJetBrainsAccount> JetBrainsAccount { get; private set; }

        public string PurchaseUrl
        {
            get { return null; }
        }

        public string ProductCode
        {
            get { return "DPK"; }
        }
    }

    /// <summary>
    /// Marker type declaring the environment zone this namespace's components require.
    /// </summary>
    [ZoneMarker]
    public class ZoneMarker : IRequire<IDotPeekEnvironmentZone>
    {
    }
}
