namespace GALVETIX.Common.WPF.Helpers
{
    /// <summary>
    /// How icons are drawn.
    /// </summary>
    public static class ImageGeneration
    {
        /// <summary>
        /// Which colour of the surrounding an icon is drawn in.
        /// </summary>
        public enum ImagePriority
        {
            /// <summary>The colour of the text beside it.</summary>
            TextColor,
            /// <summary>The background colour.</summary>
            BackgroundColor
        }
    }
}
