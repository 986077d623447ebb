/*
 * Mutable value type holding two public float fields, X and Y.
 */
namespace GALVETIX.Watch.UI.WPF.Controls.Spectrogram
{
    public struct Complex
    {
        public float X;
        public float Y;
    }
}
