using System.Windows;


namespace GALVETIX.Map.Wpf.UI.Config
{
    /// <summary>
    /// Interaction logic for CacheAnalyzerWindow.xaml
    /// </summary>
    public partial class CacheAnalyzerWindow: Window
    {

        #region constructor/destructor
        /// <summary>
        /// Create
        /// </summary>
        public CacheAnalyzerWindow()
        {
            InitializeComponent();
            Title = m_cacheAnalyzerControl.Analyzer.TextTitle;
        }
        #endregion constructor/destructor



        #region methods
        /// <summary>
        /// The analysis of the cached tiles
        /// </summary>
        /// <param name="directoryName">Directory name cache</param>
        public void AnalyzeCache(string directoryName)
        {
            // Forwards to the control, which ignores the call until the window has loaded.
            m_cacheAnalyzerControl.AnalyzeCache(directoryName);
        }


        #endregion methods
    }
}
