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
        /// The map library's views are UserControls and Windows that load their own XAML, so it
        /// ships no shared resource dictionary to merge.
        /// </summary>
        public IEnumerable<string> Enumerate()
        {
            yield break;
        }

        #endregion
    }
}
