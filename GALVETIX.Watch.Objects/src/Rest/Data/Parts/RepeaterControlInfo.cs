#region using

using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Serialization;
using GALVETIX.Watch.Objects.EngineMirroredObjects;
using GALVETIX.Watch.Objects.Properties;
using GALVETIX.Watch.Objects.TrboSystem.Diagnostics;
using GALVETIX.Watch.Materials.Infrastructure.DataStructures;
using System.ComponentModel;
using System.Runtime.CompilerServices;

#endregion

namespace GALVETIX.Watch.Objects.Rest.Data.Parts
{
	/// <summary>
	/// Node that provides state of Repeater Controller.
	/// </summary>
	public class RepeaterControlInfo : INotifyPropertyChanged
	{
		#region Class RepeaterControlEqualityComparer

		/// <summary>
		/// Compares channel, state, power level and the channel lists regardless of their order.
		/// RadioName is not compared.
		/// </summary>
		private sealed class RepeaterControlInfoEqualityComparer : IEqualityComparer<RepeaterControlInfo>
		{
			public bool Equals(RepeaterControlInfo x, RepeaterControlInfo y)
			{
				if (ReferenceEquals(x, y))
				{
					return true;
				}
				if (x == null)
				{
					return false;
				}
				if (y == null)
				{
					return false;
				}
				if (x.GetType() != y.GetType())
				{
					return false;
				}
				// Channels are sorted by number before SequenceEqual, so the order in the list
				// does not matter, but each item uses RepeaterChannelInfo's own equality.
				return x.m_channelNo == y.m_channelNo && x.m_state == y.m_state && x.m_pwrLevel == y.m_pwrLevel &&
				       x.ChannelsList.Count == y.ChannelsList.Count && x.ChannelsList.OrderBy(c => c.ChannelNo).SequenceEqual(y.ChannelsList.OrderBy(c => c.ChannelNo));

			}

		    public int GetHashCode(RepeaterControlInfo obj)
			{
                // Hashes only the scalar fields; the channel list is left out, which keeps the
                // hash consistent with Equals.
                unchecked
                {
				    return (((obj.m_channelNo * 397) ^ (ushort) obj.m_state) * 397) ^ (ushort) obj.m_pwrLevel;
                }
			}
		}

		/// <summary>
		/// A property comparer class instance.
		/// </summary>
	    public static IEqualityComparer<RepeaterControlInfo> PropertyComparer { get; } = new RepeaterControlInfoEqualityComparer();

		#endregion

		#region Fields

		private int m_channelNo;
		private string m_radioName;
		private ObservableCollection<RepeaterChannelInfo> m_channelsList = new ObservableCollection<RepeaterChannelInfo>();
		private RepeaterOperationStates m_state = RepeaterOperationStates.Repeat;
		private TransmitPowerLevelValues m_pwrLevel;
		#endregion

		#region ctor

		/// <summary>
		/// Initializes a new instance of the <see cref="RepeaterControlInfo"/> class.
		/// </summary>
		[Newtonsoft.Json.JsonConstructor]
		public RepeaterControlInfo()
		{

		}

		/// <summary>
		/// Builds the channel list from the RDAC channel map, with the key as the number and the
		/// value as the name.
		/// </summary>
		public RepeaterControlInfo(RDACState obj)
		{
			Update(obj);
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="RepeaterControlInfo"/> class.
		/// </summary>
		/// <param name="channelNo">The channel no.</param>
		/// <param name="channels">The channels.</param>
		/// <param name="state">The state.</param>
		/// <param name="pwrLevel">The Transmit Power Value.</param>
		/// <param name="radioName">Name of the parent TRBO repeater.</param>
		public RepeaterControlInfo(int channelNo, IList<RepeaterChannelInfo> channels, RepeaterOperationStates state,
		                           TransmitPowerLevelValues pwrLevel, string radioName)
		{
			Update(channelNo, channels, state, pwrLevel, radioName);
		}

		#endregion
	
		#region Methods

		/// <summary>
		/// Gets name of the specified channel.
		/// </summary>
		/// <param name="channelId">The no.</param>
		/// <returns>channel name. If the channel or its name is not known, a no-data text is returned.</returns>
		public string GetChannelName(int channelId = -1)
		{
			// -1 means the current channel; a missing channel or name yields the no-data text.
			if (channelId == -1)
			{
				channelId = ChannelNo;
			}
			var channelInfo = ChannelsList.FirstOrDefault(x => x.ChannelNo == channelId);
			return channelInfo?.Name ?? Resources.NoData;
		}

		/// <summary>
		/// Initializes the state.
		/// </summary>
		/// <param name="other">The other.</param>
		public void Update(RepeaterControlInfo other)
		{
			Update(other.ChannelNo, other.ChannelsList, other.State, other.PWRLevel, other.RadioName);
		}

		/// <summary>
		/// Initializes this instance by provided RDAC state object
		/// </summary>
		/// <param name="obj">Diagnostics data structure</param>
		public void Update(RDACState obj)
		{
			var channels = obj.Channels.Select(
				x =>
					new RepeaterChannelInfo
					{
						ChannelNo = x.Key,
						Name = x.Value
					}).ToList();
			Update(obj.ChannelNo, channels, obj.RepeaterState, obj.TransmitPowerLevel, obj.Alias);
		}

		/// <summary>
		/// Updates the state.
		/// </summary>
		/// <param name="channelNo">The channelName no.</param>
		/// <param name="channels">The channels.</param>
		/// <param name="state">The state.</param>
		/// <param name="pwrLevel">The pwr level.</param>
		/// <param name="radioName">Name of the parent TRBO repeater.</param>
		public void Update(int channelNo, IEnumerable<RepeaterChannelInfo> channels, RepeaterOperationStates state, TransmitPowerLevelValues pwrLevel, string radioName)
		{
			// Replaces the list contents in place, so subscribers stay attached to the same
			// collection. Clearing first means channels passed as this instance's own list would
			// end up empty.
			ChannelsList.Clear();
			foreach (var channel in channels)
			{
				ChannelsList.Add(channel);
			}
			ChannelNo = channelNo;
			RadioName = radioName;
			State = state;
			PWRLevel = pwrLevel;
		}

		/// <summary>
		/// Clears this instance.
		/// </summary>
		public void Clear()
		{
			// RadioName is kept. Clearing the list does not raise an IsEmpty notification; only
			// replacing ChannelsList does.
			ChannelNo = 0;
			ChannelsList.Clear();
			PWRLevel = TransmitPowerLevelValues.Unset;
			State = RepeaterOperationStates.Unset;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the channel no.
		/// </summary>
		/// <value>The channel no.</value>
		public int ChannelNo
		{
			get => m_channelNo;
			set => this.SetField(ref m_channelNo, value);
		}

		/// <summary>
		/// Gets or sets the name of the parent repeater.
		/// </summary>
		/// <value>The name of the parent repeater.</value>
		public string RadioName
		{
			get => m_radioName;
			set => this.SetField(ref m_radioName, value);
		}

		/// <summary>
		/// Gets or sets the channels list.
		/// </summary>
		/// <value>The channels list.</value>
		public ObservableCollection<RepeaterChannelInfo> ChannelsList
		{
			get => m_channelsList;
			set
			{
				// IsEmpty is derived from the list, so a notification for it is raised only when
				// the whole collection is replaced.
				if (this.SetField(ref m_channelsList, value))
				{
					OnPropertyChanged(nameof(IsEmpty));
				}
			}
		}

		/// <summary>
		/// Gets or sets the state.
		/// </summary>
		/// <value>The state.</value>
		public RepeaterOperationStates State
		{
			get => m_state;
			set => this.SetField(ref m_state, value);
		}

		/// <summary>
		/// Gets or sets the PWR level.
		/// </summary>
		/// <value>The PWR level.</value>
		public TransmitPowerLevelValues PWRLevel
		{
			get => m_pwrLevel;
			set => this.SetField(ref m_pwrLevel, value);
		}

		/// <summary>
		/// Gets a value indicating whether this instance is empty.
		/// </summary>
		/// <value><c>true</c> if this instance is empty; otherwise, <c>false</c>.</value>
		[Newtonsoft.Json.JsonIgnore]
		public bool IsEmpty => ChannelsList.Count == 0;

		/// <summary>
		/// Gets the empty instance.
		/// </summary>
		/// <value>The empty instance.</value>
		public static RepeaterControlInfo Empty => new RepeaterControlInfo();

		#endregion Properties

		#region INotifyPropertyChanged implementation

		public event PropertyChangedEventHandler PropertyChanged;
		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
			=> PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

		protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
		{
			if (EqualityComparer<T>.Default.Equals(field, value))
			{
				return false;
			}
			field = value;
			OnPropertyChanged(propertyName);
			return true;
		}
		#endregion
	}
}
