/*
 * Glyph sizes; each member's value is the number in its name, from 16 to 48.
 */
namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Console.Map
{
    public enum GlyphSize
    {
        s16 = 16,
        s24 = 24,
        s32 = 32,
        s48 = 48
    }
}
