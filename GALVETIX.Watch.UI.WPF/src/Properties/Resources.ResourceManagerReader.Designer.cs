namespace GALVETIX.Watch.UI.WPF.Properties
{
    /// <summary>
    /// Класс прокси для произвольного доступа к ресурсам с учетом настоящей локализации.
    /// </summary>
    public partial class Resources
    {
        /// <summary>
        /// Кастомный ResourceManager.
        /// </summary>
        private class RM : global::System.Resources.ResourceManager
        {
            /// <summary>
            /// Создает экземпляр кастомного ResourceManager.
            /// </summary>
            /// <param name="reader">Экземпляр LocalizationReader.</param>
            public RM(Resources.LocalizationReader reader)
                : base("GALVETIX.Watch.UI.WPF.Properties.Resources", typeof(Resources).Assembly)
            {
                this.Reader = reader;
            }

            /// <summary>
            /// LocalizationReader.
            /// </summary>
            public Resources.LocalizationReader Reader { get; private set; }

            /// <summary>
            /// Возвращает значение ресурса определенного типа.
            /// </summary>
            /// <param name="name">Имя ресурса.</param>
            /// <param name="culture">Информация о культуре.</param>
            /// <returns>Значение ResourceManager.GetObject, ResourceManager.GetString или LocalizationReader.GetLocalizationString.</returns>
            public override object GetObject(string name, global::System.Globalization.CultureInfo culture)
            {
                if (this.Reader == null)
                {
                    return base.GetObject(name, culture);
                }

                string locObject = this.Reader.GetLocalizationString("GALVETIX.Watch.UI.WPF.Properties.Resources." + name);
                if (locObject == null)
                {
                    return base.GetObject(name, culture);
                }

                return locObject;
            }

            /// <summary>
            /// Возвращает значение ресурса типа строка.
            /// </summary>
            /// <param name="name">Имя ресурса.</param>
            /// <param name="culture">Информация о культуре.</param>
            /// <returns>Значение ResourceManager.GetString или LocalizationReader.GetLocalizationString.</returns>
            public override string GetString(string name, global::System.Globalization.CultureInfo culture)
            {
                if (this.Reader == null)
                {
                    return base.GetString(name, culture);
                }

                string locString = this.Reader.GetLocalizationString("GALVETIX.Watch.UI.WPF.Properties.Resources." + name);
                if (locString == null)
                {
                    locString = base.GetString(name, culture);
                }

                if (locString == null)
                {
                    return "??? ?? ????";
                }

                return locString;
            }
        }

        /// <summary>
        /// Класс, инкапсулирующий функции загрузки языка.
        /// </summary>
        /// <remarks>
        /// По умолчанию в нем загружается Settings\lang.en.lxml.
        /// </remarks>
        internal class LocalizationReader
        {
            /// <summary>
            /// Создает экземпляр LocalizationReader. Вызывает загрузку локализации по умолчанию.
            /// </summary>
            internal LocalizationReader()
            {
                GALVETIX.Localization.LocalizationStorage.SetLocalization("Settings\\lang.en.lxml");
            }

            /// <summary>
            /// Вызывает метод установки текущего языка.
            /// </summary>
            /// <param name="localizationFileName">Полный путь к файлу.</param>
            internal void ChangeLocalizationSourceFile(string localizationFileName)
            {
                GALVETIX.Localization.LocalizationStorage.SetLocalization(localizationFileName);
            }

            /// <summary>
            /// Возвращает локализованную строку.
            /// </summary>
            /// <param name="resourceName">Имя ресурса.</param>
            /// <returns>Локализованная строка.</returns>
            internal string GetLocalizationString(string resourceName)
            {
                return GALVETIX.Localization.LocalizationStorage.GetLocalizedString(resourceName);
            }
        }
    }
}
