using System;

namespace GALVETIX.Common.Helpers.UIHelpers
{
    /// <summary>
    /// The start-up splash: an image resource of the program shown until the main window appears.
    /// </summary>
    public static class Splash
    {
        private static readonly TimeSpan s_fadeOut = TimeSpan.FromMilliseconds(300);
        private static System.Windows.SplashScreen s_splash;

        /// <summary>
        /// Shows the image (a resource of the program) at once; a splash already shown stays.
        /// </summary>
        /// <param name="autoClose">the splash closes by itself once the application has started</param>
        /// <param name="topMost">the splash stays over the other windows</param>
        public static void Start(string resourceName, bool autoClose, bool topMost)
        {
            if (s_splash != null)
                return;
            s_splash = new System.Windows.SplashScreen(resourceName);
            s_splash.Show(autoClose, topMost);
        }

        /// <summary>
        /// Fades the splash out; it is closed when the fade ends.
        /// </summary>
        public static void Delay()
        {
            var splash = s_splash;
            s_splash = null;
            splash?.Close(s_fadeOut);
        }
    }
}
