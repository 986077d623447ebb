/*
 * Holds the current license for WPF data binding and turns its dates into expiration and support
 * warnings. Assigning Instance loads the license, recomputes every warning field in CheckDates,
 * then raises one PropertyChanged for all properties. The owner and text properties read Instance
 * each time they are read.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using GALVETIX.License;
using GALVETIX.Time;

namespace GALVETIX.Watch.UI.WPF
{
    public class LicenseInfoHolder : INotifyPropertyChanged
    {
      private LicenseInfo m_License;

      public LicenseInfo Instance
      {
        get
        {
          return m_License;
        }
        set
        {
          // Reassigning the current value does nothing: no reload, no date check and no
          // notification.
          if (value != m_License)
          {
            m_License = value;
            LicenseInfo.Load(value);
            CheckDates();
            // A null property name signals that every property changed, which is the only
            // notification the privately set warning properties and the computed ones get.
            OnPropertyChanged(null);
          }
        }
      }

      public bool IsReady 
      {
        get
        {
          return Instance != null;
        }
      }

      public string Owner 
      {
        get
        {           
          return Instance?.OwnerName;
        }
      }

      public string FormattedText
      {
        get
        {
          return LicenseViewer.GetWatchFullDescription(Instance);
        }
      }

      public string PlainText
      {
        get
        {
          return LicenseViewer.GetWatchPlainTextFullDescription(Instance);
        }
      }

      public bool HasSupportWarning { get; private set; }

      public bool HasSupportError { get; private set; }

      public string SupportStatus { get; private set; }

      public bool HasExpirationWarning { get; private set; }

      public string ExpirationWarning { get; private set; }

      private void CheckDates()
      {
        var now = DateTimeEx.Today;
        LicenseInfo info = Instance;

        HasExpirationWarning = false;
        ExpirationWarning = null;

        if (info != null)
        {
          if (info.EvaluationDate != null || info.ExpirationDate != null)
          {
            var expDate = LicenseValidator.CalcExpiration(info);
            // The cast truncates toward zero: an expiry 10 days ahead gives 10 and warns, 30 days
            // gives 30 and does not, and a past date clamps to 0 and shows "0".
            var days = (int)(expDate - now).TotalDays;
            var daysNotNegative = System.Math.Max(0, days);

            if (daysNotNegative < 30)
            {
              HasExpirationWarning = true;
              ExpirationWarning = daysNotNegative.ToString();
            }

          }
        }

        HasSupportError = false;
        HasSupportWarning = false;
        SupportStatus = null;

        if (info != null)
        {
          if (info.ReleaseMaxDate < now)
          {
            HasSupportError = true;
          }
          else if (info.ReleaseMaxDate < now.AddDays(30))
          {
            HasSupportWarning = true;
            // This is the raw TotalDays and is not truncated like the expiration count, so a time
            // part on ReleaseMaxDate shows up as a fraction.
            SupportStatus = (info.ReleaseMaxDate - now).TotalDays.ToString();
          }
        }
      }
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName]string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
