namespace GALVETIX.Controls
{
    /// <summary>
    /// The settings object of the controls library, one per application. The console touches
    /// <see cref="Instance"/> at startup so it is created on the UI thread, before any control reads it.
    /// </summary>
    public class Settings
    {
        private Settings()
        {
        }

        public static Settings Instance { get; } = new Settings();
    }
}
