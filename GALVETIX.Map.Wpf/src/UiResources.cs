using System;
using System.Collections.Generic;
using GALVETIX.Common.WPF.Framework.UiResourceLoader;

namespace GALVETIX.Map.Wpf
{
    /// <summary>
    /// Lists the XAML resource dictionaries of the map library and keeps the resource culture in
    /// step with the application culture.
    /// </summary>
    public class UiResources : IUiResources
    {
        static UiResources()
        {
            GALVETIX.Common.Base.CultureChanged += Base_CultureChanged;
            Base_CultureChanged(null, EventArgs.Empty);
        }

        private static void Base_CultureChanged(object sender, EventArgs e)
        {
            Properties.Resources.Culture = GALVETIX.Common.Base.CurrentCulture;
        }

        #region IResources Members

        /// <summary>
        /// The map library's views are mostly UserControls and Windows that load their own XAML; the
        /// lookless BulkDownloaderControlUi gets its template from the dictionary listed here (the
        /// project compiles its XAML under its src/ path).
        /// </summary>
        public IEnumerable<string> Enumerate()
        {
            yield return @"src/UI/Controls/BulkDownloaderControlUi.xaml";
        }

        #endregion
    }
}
