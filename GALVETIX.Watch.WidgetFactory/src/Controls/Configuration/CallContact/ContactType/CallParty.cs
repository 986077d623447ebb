/*
 * Holds one call-party entry: an id span From..To, the Min..Max bounds its subtype allows, a Type
 * tag that only subtypes can set, and an IsRange flag. Every settable property goes through
 * SetField, which raises PropertyChanged only when the value really changes, so WPF bindings stay
 * in step. Equality looks only at the Id span built from From and To. ApplyCmd raises the Apply
 * event first and then closes the window that holds the command parameter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows;
using System.Windows.Input;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Shared.Status.RuleFilter;
using GALVETIX.Watch.WidgetFactory.Properties;

namespace GALVETIX.Watch.WidgetFactory.Controls.Configuration.CallContact.ContactType
{
    public abstract class CallParty : IEquatable<CallParty>, INotifyPropertyChanged
	{
		#region Config

		/// <summary>
		/// From and To start at 1, so a new party already spans a single id until a subtype
		/// constructor overwrites them.
		/// </summary>
		private int m_from = 1;
		private int m_to = 1;
		private bool m_isRange = false;

		private int m_min = 0;
		private int m_max = 0;

		private ICommand m_applyCmd;
        private EventHandler m_applyButtonEventHandler;

		#endregion

		/// <summary>
		/// A new Range is built from the current From and To on every read, so it always reflects
		/// the latest edits.
		/// </summary>
		public Range Id
		{
			get
			{
				return new Range((uint)From, (uint)To);
			}
		}

		public int From
		{
			get
			{
				return m_from;
			}
			set
			{
				SetField(ref m_from, value);
			}
		}

		public int To
		{
			get
			{
				return m_to;
			}
			set
			{
				SetField(ref m_to, value);
			}
		}

		public bool IsRange
		{
			get
			{
				return m_isRange;
			}
			set
			{
                SetField(ref m_isRange, value);
			}
		}

		public CallPartyType Type
		{
			get;
			protected set;
		}

		public int Min
		{
			get
			{
				return m_min;
			}
			set
			{
				SetField(ref m_min, value);
			}
		}

		public int Max
		{
			get
			{
				return m_max;
			}
			set
			{
				SetField(ref m_max, value);
			}
		}

		/// <summary>
		/// Only From and To are compared, so parties of different Type or with different Min and
		/// Max are equal when their spans match.
		/// </summary>
		public bool Equals(CallParty other)
		{
			return other != null && other.Id.Equals(Id);
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendLine("Range: " + Id != null ? Id.ToString() : "Null");
			sb.AppendLine("Type: " + Type);
			return sb.ToString();
		}

		/// <summary>
		/// Shared broadcast ids for the all-call subtypes. AllCall_LinkedCapacityPlus returns the
		/// same value as AllCall_CapacityPlus.
		/// </summary>
		public static int AllCall_IPSiteConnect
		{
			get
			{
				return 0xffffff;
			}
		}
		public static int AllCall_CapacityPlus
		{
			get
			{
				return 0xff;
			}
		}
		public static int AllCall_LinkedCapacityPlus
		{
			get
			{
				return 0xff;
			}
		}

		#region Команды

		public ICommand ApplyCmd
		{
			get
			{
				// The command is created on first read and cached, so every binding sees the same
				// instance.
				return m_applyCmd ?? (m_applyCmd = CommandHelper.Instance.NewCmd(ExecuteApplyCmd, CanApplyCmd));
			}
		}

		/// <summary>
		/// Apply handlers run before the window closes, so they can still read the dialog's state.
		/// A parameter that is not a DependencyObject, or one that is not inside a Window, just
		/// skips the close.
		/// </summary>
		private void ExecuteApplyCmd(object arg)
		{
			OnApplyButtonClick();
			DependencyObject depObject = arg as DependencyObject;
			if (depObject != null)
			{
				Window window = Window.GetWindow(depObject);
				if (window != null)
				{
					window.Close();
				}
			}
		}

		private bool CanApplyCmd(object arg)
		{
			return true;
		}

		#endregion

        public event EventHandler Apply
        {
            add { m_applyButtonEventHandler += value; }
            remove { m_applyButtonEventHandler -= value; }
        }

        protected void OnApplyButtonClick()
        {
            // The delegate is copied first, so the null check and the call use the same snapshot
            // even if a handler is removed in between.
            EventHandler handler = m_applyButtonEventHandler;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }


        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // Returns false and raises no event when the default comparer finds the values equal.
            // The CallerMemberName default makes the event carry the calling property's name, for
            // example "From".
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        #endregion
    }
}
