/*
 * Base WPF control for statistics views that exposes header, culture, scroll and command
 * properties and builds print previews and file exports. The constructor wires the print, export
 * and drill-up commands to virtual handlers. It binds CurrentCulture to the application culture
 * and creates a Load task that finishes on the first Loaded event. Subclasses fill
 * ElementsToPrintPerPage and override the virtual hooks. All three report builders take Title or
 * HeaderText plus ActualFilter, falling back to Filter per field, so Filter must be set through
 * SetFilter before printing or exporting unless ActualFilter is fully set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using DevExpress.Xpf.Printing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using GALVETIX.Common.Interfaces;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Grid.WPF;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects.Filter;
using GALVETIX.Watch.Reports;
using GALVETIX.Watch.UI.WPF.Controls.CustomMessageBox;
using GALVETIX.Watch.UI.WPF.Controls.Filter;
using GALVETIX.Watch.UI.WPF.Framework.Language;
using GALVETIX.Watch.UI.WPF.Reports.Common.Command;
using GALVETIX.Watch.UI.WPF.Reports.Common.Enums;
using Process = System.Diagnostics.Process;
using WinForms = System.Windows.Forms;

namespace GALVETIX.Watch.UI.WPF.Reports.Common
{
  public class BaseStatisticsControl : Control
  {
    #region DependencyProperties

    public static readonly DependencyProperty IsDataAvailableProperty = DependencyProperty.Register(
      "IsDataAvailable",
      typeof(bool),
      typeof(BaseStatisticsControl),
      new PropertyMetadata(false, (o, args) =>
      {
      }));

    public static readonly DependencyProperty HeaderTextProperty
      = DependencyProperty.Register("HeaderText",
        typeof(string),
        typeof(BaseStatisticsControl),
        new PropertyMetadata(null));

    /// <summary>
    /// Constructor binds this to the application culture binding, so a language switch changes the
    /// value; each change goes through the static callback to the virtual CurrentCultureChanged.
    /// </summary>
    public static readonly DependencyProperty CurrentCultureProperty = DependencyProperty.Register(
      "CurrentCulture",
      typeof(CultureInfo),
      typeof(BaseStatisticsControl),
      new PropertyMetadata(default(CultureInfo), CurrentCultureChangedCallback));

    private static void CurrentCultureChangedCallback(DependencyObject d,
      DependencyPropertyChangedEventArgs e)
    {
      ((BaseStatisticsControl)d).CurrentCultureChanged(e);
    }

    public static readonly DependencyProperty ExportCmdProperty = DependencyProperty
      .Register("ExportCmd", typeof(ICommand), typeof(BaseStatisticsControl),
        new PropertyMetadata(default(ICommand)));

    /// <summary>
    /// Change callbacks run only when the value actually changes, so assigning false while it is
    /// still at its false default never calls OnScrollDisabled; this property passes isBottom as
    /// null.
    /// </summary>
    public static readonly DependencyProperty EnableScrollProperty = DependencyProperty.Register("EnableScroll",
      typeof(bool), typeof(BaseStatisticsControl),
      new PropertyMetadata(false, (o, args) =>
      {
        if (o is BaseStatisticsControl c)
        {
          if ((bool)args.NewValue)
            c.OnScrollEnabled();
          else
            c.OnScrollDisabled();
        }
      }));

    /// <summary>
    /// Same pattern as EnableScroll but passes isBottom = true, letting one pair of overrides tell
    /// the bottom scroll from the main one.
    /// </summary>
    public static readonly DependencyProperty EnableBottomScrollProperty = DependencyProperty.Register(
      "EnableBottomScroll", typeof(bool), typeof(BaseStatisticsControl),
      new PropertyMetadata(false, (o, args) =>
      {
        if (o is BaseStatisticsControl c)
        {
          if ((bool)args.NewValue)
            c.OnScrollEnabled(true);
          else
            c.OnScrollDisabled(true);
        }
      }));

    public static readonly DependencyProperty DrillUpCmdProperty = DependencyProperty
      .Register("DrillUpCmd", typeof(ICommand), typeof(BaseStatisticsControl),
        new PropertyMetadata(default(ICommand)));

    public static readonly DependencyProperty UpperHeaderTextProperty =
      DependencyProperty.Register("UpperHeaderText",
        typeof(string),
        typeof(BaseStatisticsControl),
        new PropertyMetadata(""));

    public static readonly DependencyProperty BottomHeaderTextProperty =
      DependencyProperty.Register("BottomHeaderText",
        typeof(string),
        typeof(BaseStatisticsControl),
        new PropertyMetadata(""));

    #endregion

    /// <summary>
    /// Assigned by RunCommand(Client); stays null until that overload is called.
    /// </summary>
    protected Client Client;
    /// <summary>
    /// The one open print preview for this control, or null when none is open; OnPrintCmd reuses it
    /// instead of opening a second window.
    /// </summary>
    private Window m_printPreviewWindow;

    #region Protected properties

    /// <summary>
    /// Static, so every statistics control shares this settings instance.
    /// </summary>
    protected static WatchReportSettings ReportSettings = new WatchReportSettings();
    /// <summary>
    /// Keys are the visual elements to put into reports and values return the text passed to the
    /// builder with each one. The funcs are invoked on every report build, so the text reflects
    /// state at print or export time. Key types that no builder recognises are skipped.
    /// </summary>
    protected Dictionary<object, Func<string>> ElementsToPrintPerPage = new Dictionary<object, Func<string>>();

    #endregion

    /// <summary>
    /// Load is created before OnLoadedHanlder is attached; both subscribe to Loaded since the
    /// control is not loaded yet during construction.
    /// </summary>
    public BaseStatisticsControl()
    {
      PrintCmd = CommandHelper.Instance.NewCmd(OnPrintCmd, CanPrintCmd);
      ExportCmd = CommandHelper.Instance.NewCmd(OnExportCmd, CanExportCmd);
      DrillUpCmd = CommandHelper.Instance.NewCmd(OnDrillUpCmd, CanDrillUpCmd);
      IsDataAvailable = false;
      IsEnabledSettingsBtn = false;
      IsEnabledHelpBtn = false;
      Filters = new Stack<FilterAnalyticsViewModel>();
      this.SetBinding(CurrentCultureProperty, LanguageResourceExtension.GetApplicationCultureBinding());
      Load = WaitLoad(CancellationToken.None);
      Loaded += OnLoadedHanlder;
    }

    /// <summary>
    /// If the control is already loaded the task is finished immediately, otherwise it finishes on
    /// the next Loaded event. The token is only checked at that moment; when cancellation was
    /// requested TrySetCanceled wins and the following TrySetResult returns false, so the task ends
    /// canceled. The lambda stays subscribed, but later Loaded events cannot change the finished
    /// task.
    /// </summary>
    protected Task WaitLoad(CancellationToken ct)
    {
      var tcs = new TaskCompletionSource<object>();
      if (IsLoaded)
      {
        if (ct.IsCancellationRequested)
          tcs.TrySetCanceled();
        tcs.TrySetResult(null);
        return tcs.Task;
      }

      Loaded += (e, a) =>
      {
        if (ct.IsCancellationRequested)
          tcs.TrySetCanceled();
        tcs.TrySetResult(null);
      };
      return tcs.Task;
    }

    /// <summary>
    /// Detaches itself first so OnLoad runs once, even if the control is later unloaded and loaded
    /// again.
    /// </summary>
    private void OnLoadedHanlder(object sender, RoutedEventArgs e)
    {
      Loaded -= OnLoadedHanlder;
      OnLoad(e);
    }

    protected virtual void OnLoad(EventArgs e)
    {
    }

    public Task Load { get; }

    public ISupportLocalize Title { get; set; }
    public bool IsEnabledSettingsBtn { get; set; }
    public bool IsEnabledHelpBtn { get; set; }
    public bool SplashScreenVisible { get; set; }

    public bool IsDataAvailable
    {
      get { return (bool)GetValue(IsDataAvailableProperty); }
      set { SetValue(IsDataAvailableProperty, value); }
    }

    public string HeaderText
    {
      get { return (string)GetValue(HeaderTextProperty); }
      set { SetValue(HeaderTextProperty, value); }
    }

    public CultureInfo CurrentCulture
    {
      get { return (CultureInfo)GetValue(CurrentCultureProperty); }
      set { SetValue(CurrentCultureProperty, value); }
    }

    public FilterAnalyticsViewModel ActualFilter { get; set; }

    public FilterAnalyticsViewModel Filter { get; set; }

    public Stack<FilterAnalyticsViewModel> Filters { get; set; }
    protected FilterModel RollbackParams => null;

    /// <summary>
    /// Reads Filter directly, so it throws while Filter is still null.
    /// </summary>
    protected FilterModel TargetParams => FilterModel.Copy(Filter.Model);

    public Command.Command CurrentCommand { get; set; }

    public Action OnStart { get; set; }

    public Action<bool, bool> OnComplete { get; set; }

    public Action<string> OnError { get; set; }

    public ICommand PrintCmd { get; set; }

    protected virtual bool CanPrintCmd(object obj)
    {
      return true;
    }

    /// <summary>
    /// The local handler detaches itself and clears the field when the preview closes, so the next
    /// print builds a fresh report and window.
    /// </summary>
    protected virtual void OnPrintCmd(object obj)
    {
      void OnPrintPreviewWindowOnClosing(object sender, CancelEventArgs args)
      {
        m_printPreviewWindow.Closing -= OnPrintPreviewWindowOnClosing;
        m_printPreviewWindow = null;
      }

      // A second print request while the preview is open only focuses the existing window.
      if (m_printPreviewWindow != null)
      {
        m_printPreviewWindow.Focus();
        return;
      }

      var report = CreateReport();
      m_printPreviewWindow = PrintHelper.ShowPrintPreview(null, report);
      m_printPreviewWindow.Closing += OnPrintPreviewWindowOnClosing;
    }

    public ICommand ExportCmd
    {
      get { return (ICommand)GetValue(ExportCmdProperty); }
      set { SetValue(ExportCmdProperty, value); }
    }

    protected virtual bool CanExportCmd(object obj)
    {
      return true;
    }

    /// <summary>
    /// Does nothing unless the parameter is an ExportExtensionType; for pdf the dialog filter
    /// becomes "pdf files (*.pdf)|*.pdf".
    /// </summary>
    protected virtual void OnExportCmd(object obj)
    {
      try
      {
        if (!(obj is ExportExtensionType extensionType)) return;

        var t = string.Format("{0} files (*.{1})|*.{2}", extensionType, extensionType, extensionType);

        // Each character that Windows forbids in file names becomes a space, so a title
        // "Traffic/Day" suggests "Traffic Day.pdf".
        var filename = Path.GetInvalidFileNameChars()
          .Aggregate(Title != null ? Title.Localize() : HeaderText, (current, c) => current.Replace(c, ' '));

        var sfd = new WinForms.SaveFileDialog
        {
          Filter = t,
          FilterIndex = 2,
          RestoreDirectory = true,
          FileName = $"{filename}.{extensionType}"
        };
        if (sfd.ShowDialog() != WinForms.DialogResult.OK) return;
        var path = sfd.FileName;
        // The format picks the builder: png uses the image builder, csv and xlsx use the table
        // builder with report grids only, and pdf, html and rtf use the full report. All of them
        // pass showPages false.
        switch (extensionType)
        {
          case ExportExtensionType.png:
            CreateReportForImageExport(false).ExportToImage(path, System.Drawing.Imaging.ImageFormat.Png);
            break;
          case ExportExtensionType.csv:
            CreateReportForTableExport(false)
              .ExportToCsv(path, new CsvExportOptions(",", System.Text.Encoding.UTF8));
            break;
          case ExportExtensionType.pdf:
            CreateReport(false).ExportToPdf(path);
            break;
          case ExportExtensionType.html:
            CreateReport(false).ExportToHtml(path);
            break;
          case ExportExtensionType.rtf:
            CreateReport(false).ExportToRtf(path);
            break;
          case ExportExtensionType.xlsx:
            var watchReport = CreateReportForTableExport(false);
            // The worksheet is named after the report title and all content goes into one xlsx
            // file.
            watchReport.ExportOptions.Xlsx.SheetName = watchReport.Title;
            watchReport.ExportOptions.Xlsx.ExportMode = XlsxExportMode.SingleFile;
            watchReport.ExportToXlsx(path);
            break;
        }

        // Reached only after a successful export; a cancelled dialog returns earlier without the
        // prompt.
        OpenSaveFileDialog(path);
      }
      catch (Exception ex)
      {
        // Failures in the dialog, the report build or the file write all end here, are shown to
        // the user on the main window and are not rethrown.
        Application.Current.Dispatcher.Invoke((Action)(() =>
        {
          MessageBoxCustomWindow.ShowCompositeConsoleDialog(Application.Current.MainWindow,
            Properties.Resources.Error, ex.GetBaseException().Message, MessageBoxWindowType.Information);
        }));
      }
    }

    /// <summary>
    /// Process.Start on the saved path opens the file with the application Windows associates with
    /// its extension.
    /// </summary>
    private void OpenSaveFileDialog(string filename)
    {
      if (WinForms.MessageBox.Show(Properties.Resources.DocCreatedOpen, string.Empty
        , WinForms.MessageBoxButtons.YesNo) == WinForms.DialogResult.Yes)
        Process.Start(filename);
    }

    public bool EnableScroll
    {
      get { return (bool)GetValue(EnableScrollProperty); }
      set { SetValue(EnableScrollProperty, value); }
    }

    protected virtual void OnScrollEnabled(bool? isBottom = null)
    {
    }

    protected virtual void OnScrollDisabled(bool? isBottom = null)
    {
    }

    public bool EnableBottomScroll
    {
      get { return (bool)GetValue(EnableBottomScrollProperty); }
      set { SetValue(EnableBottomScrollProperty, value); }
    }


    public ICommand DrillUpCmd
    {
      get { return (ICommand)GetValue(DrillUpCmdProperty); }
      set { SetValue(DrillUpCmdProperty, value); }
    }

    /// <summary>
    /// Filters starts empty in the constructor, so drill-up stays disabled until a subclass pushes
    /// a filter.
    /// </summary>
    protected virtual bool CanDrillUpCmd(object obj)
    {
      return Filters.Any();
    }

    protected virtual void OnDrillUpCmd(object obj)
    {
    }

    public string UpperHeaderText
    {
      get { return (string)GetValue(UpperHeaderTextProperty); }
      set { SetValue(UpperHeaderTextProperty, value); }
    }

    public string BottomHeaderText
    {
      get { return (string)GetValue(BottomHeaderTextProperty); }
      set { SetValue(BottomHeaderTextProperty, value); }
    }

    /// <summary>
    /// Calls HideAll on the view model before storing it; ActualFilter is left unchanged. A null
    /// filter throws.
    /// </summary>
    public virtual void SetFilter(FilterAnalyticsViewModel filter)
    {
      filter.HideAll();
      Filter = filter;
    }

    /// <summary>
    /// Only stores the client for subclasses; the base class runs nothing.
    /// </summary>
    public virtual void RunCommand(Client client)
    {
      Client = client;
    }

    public virtual void RunCommand()
    {
    }

    protected virtual void CurrentCultureChanged(DependencyPropertyChangedEventArgs e)
    {
    }

    /// <summary>
    /// Each filter field prefers ActualFilter and falls back to Filter separately. Report grids go
    /// in with a null second argument, charts only when they have a ReportElement, and XGridControl
    /// keys are left out here.
    /// </summary>
    private WatchReport CreateReport(bool showPages = true, string pageFormat = null)
    {
      var reportBuilder =
        new WatchReportBuilder
        {
          Title = Title != null ? Title.Localize() : HeaderText,
          ReportSettings = ReportSettings,
          Filter = ActualFilter?.Model ?? Filter.Model,
          ShowSubscribersSource = ActualFilter?.ShowSubscribersSource ?? Filter.ShowSubscribersSource,
          ShowSubscribersTarget = ActualFilter?.ShowSubscribersTarget ?? Filter.ShowSubscribersTarget,
          ShowObjects = ActualFilter?.ShowObjects ?? Filter.ShowObjects,
        };

      foreach (var pair in ElementsToPrintPerPage)
      {
        if (pair.Key is BaseReportControl control)
          reportBuilder.AddGrid(control.Grid, null, pair.Value(), showPages, pageFormat);
        else if (pair.Key is BaseChartControl chartControl && chartControl.ReportElement != null)
          reportBuilder.AddFe(chartControl.ScaleY,
            pair.Value(), showPages, pageFormat, false, chartControl.ReportElement);
      }

      return reportBuilder.Report;
    }

    /// <summary>
    /// Differs from CreateReport by passing 10 as the second AddGrid argument and by also including
    /// XGridControl keys.
    /// </summary>
    internal WatchReport CreateReportForImageExport(bool showPages = true, string pageFormat = null)
    {
      var reportBuilder =
        new WatchReportBuilder
        {
          Title = Title != null ? Title.Localize() : HeaderText,
          ReportSettings = ReportSettings,
          Filter = ActualFilter?.Model ?? Filter.Model,
          ShowSubscribersSource = ActualFilter?.ShowSubscribersSource ?? Filter.ShowSubscribersSource,
          ShowSubscribersTarget = ActualFilter?.ShowSubscribersTarget ?? Filter.ShowSubscribersTarget,
          ShowObjects = ActualFilter?.ShowObjects ?? Filter.ShowObjects,
        };

      foreach (var pair in ElementsToPrintPerPage)
      {
        if (pair.Key is BaseReportControl control)
          reportBuilder.AddGrid(control.Grid, 10, pair.Value(), showPages, pageFormat);
        else if (pair.Key is BaseChartControl chartControl)
        {
          if (chartControl.ReportElement != null)
            reportBuilder.AddFe(
              chartControl.ScaleY,
              pair.Value(),
              showPages,
              pageFormat,
              false,
              chartControl.ReportElement);
        }
        else if (pair.Key is XGridControl xGrid)
          reportBuilder.AddGrid(xGrid, 10,
            pair.Value(), showPages, pageFormat);
      }

      return reportBuilder.Report;
    }

    /// <summary>
    /// Only BaseReportControl grids are added, so charts and XGridControl keys are missing from csv
    /// and xlsx exports.
    /// </summary>
    private WatchReport CreateReportForTableExport(bool showPages = true, string pageFormat = null)
    {
      var reportBuilder =
        new WatchReportBuilder
        {
          Title = Title != null ? Title.Localize() : HeaderText,
          ReportSettings = ReportSettings,
          Filter = ActualFilter?.Model ?? Filter.Model,
          ShowSubscribersSource = ActualFilter?.ShowSubscribersSource ?? Filter.ShowSubscribersSource,
          ShowSubscribersTarget = ActualFilter?.ShowSubscribersTarget ?? Filter.ShowSubscribersTarget,
          ShowObjects = ActualFilter?.ShowObjects ?? Filter.ShowObjects,
        };
      foreach (var pair in ElementsToPrintPerPage)
        if (pair.Key is BaseReportControl control)
          reportBuilder.AddGrid(control.Grid, null, pair.Value(), showPages, pageFormat);

      return reportBuilder.Report;
    }
  }
}
