/*
 * Validation failure codes, numbered by position from None 0 to CapMaxPeerIdOutOfRange 25.
 * IEditorCollection.CanAdd reports one of these codes through its out parameter.
 */
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Commands.MonitoringMap;
using GALVETIX.Watch.Objects.Config.Base.Validations;
using GALVETIX.Watch.Objects.Config.Mototrbo;
using GALVETIX.Watch.Objects.Config.Mototrbo.CapMax;
using GALVETIX.Watch.Objects.Config.Mototrbo.SwiftAgent;
using GALVETIX.Watch.Objects.Config.Mototrbo.SystemGeneric;
using GALVETIX.Watch.Objects.EngineMirroredObjects;
using GALVETIX.Watch.Objects.Properties;
using GALVETIX.License;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.Objects.Config.Editor;
using GALVETIX.Watch.Objects.Config.Health;

namespace GALVETIX.Watch.Objects.Config.Base.Validations
{
    public enum ValidationErrorCode
    {
        /// <summary>
        /// None is zero, so a code left at its default reads as no error.
        /// </summary>
        None,
        LicenseCountLimit,
        NameEmpty,
        HostEmpty,
        LocalPortDuplicated,
        ConnectionParametersDuplicated,
        SystemGenericPeerIdDuplicated,
        SystemGenericPrivacyEmpty,
        SystemGenericSiteIdDuplicated,
        CapMaxVrcSiteIdDuplicated,
        CapMaxDgwSiteIdDuplicated,
        CapMaxRFSiteSiteIdDuplicated,
        CapMaxTcSiteIdDuplicated,
        CapMaxRFSiteBaseIpDuplicated,
        CapMaxRFSiteRouterIPDuplicated,
        CapMaxRFSiteIpEqual,
        CapMaxPeerIdDuplicated,
        CapMaxHostNameDuplicated,
        SystemGenericSiteIdOutOfRange,
        CapMaxSiteIdOutOfRange,
        PeerIdOutOfRange,
        PortOutOfRange,
        LocalPortOutOfRange,
        /// <summary>
        /// The two DuplicatedDeleted codes are 23 and 24, placed after LocalPortOutOfRange 22
        /// rather than next to SystemGenericPeerIdDuplicated 6 and SystemGenericSiteIdDuplicated 8.
        /// Moving either of them would change its number.
        /// </summary>
        SystemGenericPeerIdDuplicatedDeleted, 
        SystemGenericSiteIdDuplicatedDeleted, 
        CapMaxPeerIdOutOfRange
    }
}
