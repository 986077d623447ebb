using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using GALVETIX.Time;
using GALVETIX.Map.Common.Tiles.Loading;


namespace GALVETIX.Map.Wpf.UI.Config
{
    /// <summary>
    /// Control Analysis Of Cached Tiles
    /// </summary>
    public partial class CacheAnalyzerControl: UserControl
    {

        #region constructor/destructor
        /// <summary>
        /// Create
        /// </summary>
        public CacheAnalyzerControl()
        {
            // The analyzer is created here so that CacheAnalyzerWindow can read its title straight
            // after InitializeComponent.
            InitializeComponent();

            Analyzer = new TilesCacheAnalyzer();
            Analyzer.Done += new EventHandler(m_analyzer_Done);
        }


        /// <summary>
        /// Analyzer
        /// </summary>
        internal TilesCacheAnalyzer Analyzer { get; private set; }
        #endregion constructor/destructor



        #region events
        /// <summary>
        /// Event execution count
        /// </summary>
        /// <param name="sender"> Sender</param>
        /// <param name="e">Event parametrs</param>
        private void m_analyzer_Done(object sender, EventArgs e)
        {
            try
            {



                // Done may be raised on a worker thread; in that case the handler runs again
                // through the dispatcher so the text box is updated on the UI thread.
                if (System.Threading.Thread.CurrentThread == Dispatcher.Thread)
                {
                    //In the UI thread

                    m_boxReport.Text = Analyzer.ToString();
                }
                else
                {//in a background thread
                    this.Dispatcher.BeginInvoke(new EventHandler(m_analyzer_Done), new object[] { sender, e });

                }

            }
            catch (Exception ex)
            {
                Analyzer.OnException(this, ex);
            }

        }
        #endregion events

        #region methods


        /// <summary>
        /// The preliminary analysis
        /// </summary>
        public void PreliminaryStartAnalyze()
        {
            m_boxReport.Text = Analyzer.TextCalculating;
        }




        /// <summary>
        /// The analysis of the cached tiles
        /// </summary>
        /// <param name="directoryName">Directory name cache</param>
        public void AnalyzeCache(string directoryName)
        {
            try
            {


                // Does nothing before the control is loaded, so calling it from the window's
                // constructor has no effect.
                if (!IsLoaded)
                {
                    return;
                }

                m_boxReport.Text = Analyzer.TextCalculating;
                Analyzer.Analyze(directoryName, true);
            }
            catch (Exception ex)
            {
                Analyzer.OnException(this, ex);
            }

        }


        /// <summary>
        /// Destroy
        /// </summary>
        public void Destroy()
        {
            // Must be called by the owner; nothing in this control calls it.
            Analyzer.Dispose();
        }
        #endregion methods

    }
}
