/*
 * Window message numbers, typed so that PostMessage takes them rather than a bare int.
 */
namespace GALVETIX.AppFramework.Interop
{
    /// <summary>
    /// Window messages.
    /// </summary>
    public enum WM
    {
        DESTROY = 0x0002,
        MOVE = 0x0003,
        NCLBUTTONDOWN = 0x00A1,
        LBUTTONDOWN = 0x0201,
        LBUTTONUP = 0x0202,
        MOVING = 0x0216,
        EXITSIZEMOVE = 0x0232
    }
}
