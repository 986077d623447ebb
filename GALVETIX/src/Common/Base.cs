using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using GALVETIX.Common.Interfaces;
using GALVETIX.Logger;

namespace GALVETIX.Common
{
  /// <summary>
  /// Application-wide state of the user interface: the language (CurrentCulture, which raises
  /// CultureChanged), the cultures installed and the message box the application provides.
  /// </summary>
  public static class Base
  {
    private static CultureInfo s_currentCulture = CultureInfo.CurrentUICulture;
    private static List<CultureInfo> s_installedCultures = new List<CultureInfo>();

    public static event EventHandler CultureChanged;

    /// <summary>
    /// Lets WPF bindings to the static CurrentCulture follow its changes.
    /// </summary>
    public static event EventHandler<PropertyChangedEventArgs> StaticPropertyChanged;

    public static IMessageBox MessageBox { get; set; }

    /// <summary>
    /// The process logger (GALVETIX.Logger.Settings.Logger).
    /// </summary>
    public static ILogger Logger => Settings.Logger;

    /// <summary>
    /// The language of the user interface. Null stands for the first installed culture.
    /// </summary>
    public static CultureInfo CurrentCulture
    {
      get { return s_currentCulture; }
      set
      {
        CultureInfo culture = value ?? (s_installedCultures.Count > 0 ? s_installedCultures[0] : CultureInfo.InvariantCulture);
        if (Equals(culture, s_currentCulture))
          return;
        s_currentCulture = culture;
        CultureChanged?.Invoke(null, EventArgs.Empty);
        StaticPropertyChanged?.Invoke(null, new PropertyChangedEventArgs(nameof(CurrentCulture)));
      }
    }

    /// <summary>
    /// The cultures that have language files.
    /// </summary>
    public static void InitalizeCultures(List<CultureInfo> cultures)
    {
      s_installedCultures = new List<CultureInfo>(cultures ?? new List<CultureInfo>());
    }

    /// <summary>
    /// Logs the exception and shows it to the user: its message, or with details all it holds.
    /// </summary>
    public static void ShowException(Exception ex, object parent, bool details)
    {
      Logger.WriteLog(ex);
      MessageBox?.ShowDialogErrorMessage(details ? ex.ToString() : ex.Message, parent);
    }
  }
}
