/*
 * Site roles take 1 to 4 after invalid; system roles run from ccm_system_trunk 17 to
 * scheduled_drm_system_trunk 23.
 */
namespace GALVETIX.Watch.Objects.TrboSystem.Diagnostics.CapMax.Enums
{
    public enum RoleInfo
    {
        invalid = 0,
        ccm_site_trunk,
        tcm_site_trunk,
        drm_site_trunk,
        tc_site_trunk,

        ccm_system_trunk = 17,
        tcm_system_trunk,
        drm_system_trunk,
        tc_system_trunk,
        vgw_system_trunk,
        dgw_system_trunk,
        scheduled_drm_system_trunk
    }
}
