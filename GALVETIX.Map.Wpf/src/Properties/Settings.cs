using System;

namespace GALVETIX.Map.Wpf.Properties {
    internal sealed partial class Settings {

        static Settings() {
            Resources.LocalizationCultureChangedEvent += culture => CurrentCultureChanged?.Invoke(null, EventArgs.Empty);
        }

        /// <summary>
        /// Raised after the map resources have switched to another language, so texts built from
        /// them can be rebuilt.
        /// </summary>
        public static event EventHandler CurrentCultureChanged;
    }
}
