/*
 * Shows log records in the report grid that the base class sets up. Notification enum values are
 * shown as translated text and empty cells are marked. RunCommand only copies the client's
 * duration format into DurationFormat, and the records themselves arrive through the Data
 * dependency property.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Printing;
using DevExpress.XtraReports.UI;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Common.WPF.Framework.UiResourceLoader;
using GALVETIX.Grid.WPF;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.NotifyMessages;
using GALVETIX.Watch.UI.WPF.Framework.Language;
using GALVETIX.Watch.UI.WPF.Properties;
using NotifyMessages = GALVETIX.Watch.Objects.NotifyMessages;

namespace GALVETIX.Watch.UI.WPF.Reports.Common
{
    public class LogRecordsReportControl : BaseReportControl
    {
        public static readonly DependencyProperty DataProperty = DependencyProperty.Register("Data", typeof(ObservableCollection<LogRecord>), typeof(LogRecordsReportControl), new PropertyMetadata(null, OnDataChanged));
        private static readonly LanguageResourceConverter s_lngCnvrt = new LanguageResourceConverter();

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (Grid == null)
            {
                return;
            }
            UiResourceLoader.InitDxControl(new UiResources(), Grid, new UiResourcesForReportsGrid());

            // This cast relies on Grid being a DevExpress GridControl and throws otherwise.
            var grid = (GridControl) Grid;
            grid.CustomColumnDisplayText += (sender, args) =>
            {
                // NotifyClass and NotifySubClass values get their text from the language
                // converter, called with the Enum parameter and the current culture.
                if (args.Value is NotifyClass || args.Value is NotifySubClass)
                {
                    args.DisplayText = s_lngCnvrt.Convert(args.Value, typeof(string), "Enum", CultureInfo.CurrentCulture)?.ToString();
                }
              
                
                // A null cell shows the NA resource. Both checks can never apply to the same cell,
                // because null is neither enum type.
                if (args.Value == null)
                {
                    args.DisplayText = Properties.Resources.NA;
                }
            };
        }

        #region Server Commands
        public override void RunCommand(Client client)
        {
            // Expects a non-null client. SetCurrentValue keeps any binding on DurationFormat, and
            // a client with no format gives the enum's default value.
            SetCurrentValue(DurationFormatProperty, client.DurationFormat.GetValueOrDefault());
        }

        #endregion

        #region Dependent Properties      
        public ObservableCollection<LogRecord> Data
        {
            get { return (ObservableCollection<LogRecord>)GetValue(DataProperty); }
            set { SetValue(DataProperty, value); }
        }
        #endregion
        private static void OnDataChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }
    }
}
