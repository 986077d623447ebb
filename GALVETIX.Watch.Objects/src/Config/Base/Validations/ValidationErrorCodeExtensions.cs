/*
 * Maps a validation error code to the list of "Part_v_" keys that the code concerns: one key for
 * most codes and two where the error involves a pair of values. Each call returns a new list, and
 * codes without a case yield an empty list rather than null.
 */
using System.Collections.Generic;

namespace GALVETIX.Watch.Objects.Config.Base.Validations
{
    public static class ValidationErrorCodeExtensions
    {
        public static List<string> ToxName(this ValidationErrorCode me)
        {
            var props = new List<string>();

            switch (me)
            {
                case ValidationErrorCode.NameEmpty:
                    props.Add("Part_v_Name");
                    break;

                case ValidationErrorCode.HostEmpty:
                    props.Add("Part_v_HostName");
                    break;

                // Both keys are added because ValidationConnectionParams reports a duplicate only
                // when host and port match together.
                case ValidationErrorCode.ConnectionParametersDuplicated:
                    props.Add("Part_v_HostName");
                    props.Add("Part_v_Port");
                    break;

                case ValidationErrorCode.LocalPortDuplicated:
                    props.Add("Part_v_LocalPort");
                    break;

                case ValidationErrorCode.SystemGenericPeerIdDuplicated:
                    props.Add("Part_v_PeerId");
                    break;

                case ValidationErrorCode.SystemGenericPrivacyEmpty:
                    props.Add("Part_v_Privacy");
                    break;

                case ValidationErrorCode.SystemGenericSiteIdDuplicated:
                    props.Add("Part_v_SiteId");
                    break;

                // All four CapMax site id duplicate codes share one key, whichever element kind
                // the id clashed with.
                case ValidationErrorCode.CapMaxVrcSiteIdDuplicated:
                    props.Add("Part_v_SiteId");
                    break;

                case ValidationErrorCode.CapMaxDgwSiteIdDuplicated:
                    props.Add("Part_v_SiteId");
                    break;

                case ValidationErrorCode.CapMaxRFSiteSiteIdDuplicated:
                    props.Add("Part_v_SiteId");
                    break;

                case ValidationErrorCode.CapMaxTcSiteIdDuplicated:
                    props.Add("Part_v_SiteId");
                    break;

                case ValidationErrorCode.CapMaxRFSiteBaseIpDuplicated:
                    props.Add("Part_v_RFSiteBaseIp");
                    break;

                case ValidationErrorCode.CapMaxRFSiteRouterIPDuplicated:
                    props.Add("Part_v_RFSiteRouterIP");
                    break;

                // Both RF site keys are added because this error comes from comparing two values
                // of the same router.
                case ValidationErrorCode.CapMaxRFSiteIpEqual:
                    props.Add("Part_v_RFSiteBaseIp");
                    props.Add("Part_v_RFSiteRouterIP");
                    break;

                case ValidationErrorCode.CapMaxPeerIdDuplicated:
                    props.Add("Part_v_PeerId");
                    break;

                case ValidationErrorCode.CapMaxHostNameDuplicated:
                    props.Add("Part_v_HostName");
                    break;

                // The out-of-range codes reuse the keys of the matching duplicate codes.
                case ValidationErrorCode.SystemGenericSiteIdOutOfRange:
                    props.Add("Part_v_SiteId");
                    break;

                case ValidationErrorCode.CapMaxSiteIdOutOfRange:
                    props.Add("Part_v_SiteId");
                    break;

                case ValidationErrorCode.PeerIdOutOfRange:
                    props.Add("Part_v_PeerId");
                    break;

                case ValidationErrorCode.PortOutOfRange:
                    props.Add("Part_v_Port");
                    break;
                case ValidationErrorCode.LocalPortOutOfRange:
                    props.Add("Part_v_LocalPort");
                    break;

                // The deleted variants point at the same keys as their non-deleted codes.
                case ValidationErrorCode.SystemGenericPeerIdDuplicatedDeleted:
                    props.Add("Part_v_PeerId");
                    break;
                case ValidationErrorCode.SystemGenericSiteIdDuplicatedDeleted:
                    props.Add("Part_v_SiteId");
                    break;

                case ValidationErrorCode.CapMaxPeerIdOutOfRange:
                    props.Add("Part_v_PeerId");
                    break;
                
                // None, LicenseCountLimit and any unlisted code add nothing, so callers get an
                // empty list.
                case ValidationErrorCode.None:
                case ValidationErrorCode.LicenseCountLimit:
                default:
                    break;
            }

            return props;
        }

    }
}
