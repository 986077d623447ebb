/*
 * Bindable state for the message box: title, text, don't-show-again flag and result. Each setter
 * raises PropertyChanged with its own name.
 */
using System.ComponentModel;

namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsSystemOverview.OverviewControl
{
	public class MessageBoxViewModel : INotifyPropertyChanged
	{
		/// <summary>
		/// These defaults show only when the parameterless constructor is used and nothing is
		/// assigned afterwards.
		/// </summary>
		private string m_title = "MessageBox";
		public string Title { get => m_title;
			set
			{
				m_title = value;
				// The event is raised even when the new value equals the old one.
				OnPropertyChanged("Title");
			}
		}

		private string m_text = "Text";
		public string Text
		{
			get => m_text;
			set
			{
				m_text = value;
				OnPropertyChanged("Text");
			}
		}

		private bool m_dontShowAgain;
		public bool DontShowAgain
		{
			get => m_dontShowAgain;
			set
			{
				m_dontShowAgain = value;
				OnPropertyChanged("DontShowAgain");
			}
		}
		private bool m_result;
		public bool Result
		{
			get => m_result;
			set
			{
				m_result = value;
				OnPropertyChanged("Result");
			}
		}

		/// <summary>
		/// Values go through the setters, so change events fire here, before any binding has
		/// subscribed.
		/// </summary>
		public MessageBoxViewModel(string title, string text, bool dontShowAgain)
		{
			Title = title;
			Text = text;
			DontShowAgain = dontShowAgain;
		}
		public MessageBoxViewModel() { }

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// CallerMemberName fills in the name only when no argument is passed; the setters pass
		/// their names explicitly.
		/// </summary>
		protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
