/*
 * A modal yes/no dialog with a static Show that lets one call run at a time. Show returns a
 * remembered answer for the same title and text when there is one. Otherwise it builds the window,
 * fills its view model, shows it modally and, if the don't-show-again flag is set when the dialog
 * closes, stores the result. The OK and Cancel commands set Result and close the window.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;


namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsSystemOverview.OverviewControl
{
	public class MessageBox : Window
	{
		/// <summary>
		/// The initial count of 1 makes concurrent Show calls wait in turn, so the
		/// remembered-answer check and the insert never interleave.
		/// </summary>
		private static System.Threading.SemaphoreSlim m_showLock = new System.Threading.SemaphoreSlim(1);
		private static Dictionary<string, bool> m_rememberedAnswers = new Dictionary<string, bool>();
		public static async Task<bool> Show(string title, string text, Window parent = null, bool dontShowAgain = false)
		{
			await m_showLock.WaitAsync();
			try
			{
				// The key is plain concatenation, so "ab" + "c" and "a" + "bc" share one
				// remembered answer.
				string hash = title + text;
				if (m_rememberedAnswers.ContainsKey(hash))
				{
					return m_rememberedAnswers[hash];
				}
				MessageBox msg = new MessageBox();
				// The cast requires the new window's DataContext to already be a
				// MessageBoxViewModel.
				var VM = ((MessageBoxViewModel)msg.DataContext);
				VM.Title = title;
				VM.Text = text;
				VM.DontShowAgain = dontShowAgain;
				msg.Owner = parent;
				try
				{
					// Any exception from ShowDialog is swallowed, so Show still returns the view
					// model's current Result, which stays false unless a command set it.
					msg.ShowDialog();
				}
				catch { }
				// The flag is read after the dialog closes, so the user's last choice in the
				// dialog decides whether the answer is stored.
				if (VM.DontShowAgain)
				{
					if (!m_rememberedAnswers.ContainsKey(hash)) m_rememberedAnswers.Add(hash, VM.Result);
				}
				return VM.Result;
			}
			finally
			{
				// Release is in a finally block, so the semaphore is freed on every path.
				m_showLock.Release();
			}
		}
		MessageBoxViewModel VM
		{
			get { return (MessageBoxViewModel)DataContext; }
		}


		public static readonly DependencyProperty OkCmdProperty = DependencyProperty.Register("OkCmd", typeof(ICommand),
			   typeof(MessageBox), new PropertyMetadata());
		public ICommand OkCmd
		{
			get { return (ICommand)GetValue(OkCmdProperty); }
			set { SetValue(OkCmdProperty, value); }
		}

		private bool CanOkCmd(object obj) => true;

		protected virtual void OnOkCmd(object obj)
		{
			VM.Result = true;
			Close();
		}

		public static readonly DependencyProperty CancelCmdProperty = DependencyProperty.Register("CancelCmd", typeof(ICommand),
			   typeof(MessageBox), new PropertyMetadata());
		public ICommand CancelCmd
		{
			get { return (ICommand)GetValue(CancelCmdProperty); }
			set { SetValue(CancelCmdProperty, value); }
		}

		private bool CanCancelCmd(object obj) => true;

		protected virtual void OnCancelCmd(object obj)
		{
			VM.Result = false;
			Close();
		}
	}
}
