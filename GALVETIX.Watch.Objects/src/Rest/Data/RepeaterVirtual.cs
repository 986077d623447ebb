/*
 * Data object for a virtual repeater, keyed by PeerId and carrying site, peer, host and control
 * channel values. The state-taking constructor sets these values and then derives IconType and
 * ViewStates from State. Update copies the values but does not recompute, so
 * UpdateComputedProperties has to be called again for the view states to follow a new State.
 */
using System;
using System.Timers;
using Newtonsoft.Json;
using GALVETIX.Shared.Common;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.Rest.Converters;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;
using GALVETIX.Watch.Objects.Rest.Helper;

namespace GALVETIX.Watch.Objects.Rest.Data
{
	public class RepeaterVirtual : DataWithState<RepeaterVirtual>
	{
		[JsonConstructor]
		#region Constructors/destructors
		/// <summary>   Initializes a new instance of the RepeaterVirtual class. </summary>
		public RepeaterVirtual()
		{
		}

		/// <summary>   Initializes a new instance of the RepeaterVirtual class. </summary>
		///
		/// <param name="state">      The state. </param>
		/// <param name="siteId">     The site identifier. </param>
		/// <param name="peerId">     The peer identifier. </param>
		/// <param name="host">       ip address. </param>
		public RepeaterVirtual(StateInfo state, int siteId, int peerId, string host) : base(state)
		{
			SiteId = siteId;
			PeerId = peerId;
			Host = host;
			// Runs last because it reads State.ClientStatus, so State must be non-null here.
			UpdateComputedProperties();
		}
		#endregion

		private int m_siteId;
		public int SiteId
		{
			get => m_siteId;
			set => SetField(ref m_siteId, value);
		}
		private int m_peerId;
		public int PeerId
		{
			get => m_peerId;
			set => SetField(ref m_peerId, value);
		}

		private string m_host = "";
		public string Host
		{
			get => m_host;
			set => SetField(ref m_host, value);
		}

		private uint? m_controlChannelId;
		/// <summary>
		/// Excluded from JSON, so a deserialized instance has a null ControlChannelId until it is
		/// assigned.
		/// </summary>
		[JsonIgnore]
		public uint? ControlChannelId
		{
			get => m_controlChannelId;
			set => SetField(ref m_controlChannelId, value);
		}

		#region Implementation
	    #region Data<RepeaterVirtual> overrides

	    /// <summary>   Gets the data type. </summary>
	    ///
	    /// <value> The type. </value>
	    public override DataType Type =>
		    DataType.RepeaterVirtual;

		public override void Update(RepeaterVirtual other)
		{
			// The base call merges IconType, State and ViewStates first. No PeerId match is
			// checked, so the key can change.
			base.Update(other);
			SiteId = other.SiteId;
			// SetField raises PropertyChanged only when the value differs; this call raises it
			// even when SiteId is unchanged.
			OnPropertyChanged(nameof(SiteId));
			PeerId = other.PeerId;
			OnPropertyChanged(nameof(PeerId));
			Host = other.Host;
			ControlChannelId = other.ControlChannelId;
		}

		/// <summary>   Accept. </summary>
	    ///
	    /// <param name="f">    A Func&lt;IDataVisitor&gt; to process. </param>
	    public override IData GetKeyPart() => new KeyPeer(PeerId);

	    public override void Accept(Func<IDataVisitor> f) =>
		    f().Visit(this);

		public sealed override void UpdateComputedProperties()
		{
            IconType = IconType.RepeaterVirtual;
		    ViewStates.Clear();
		    // Stays null only for a ClientStatus outside the listed cases, and then no connection
		    // view state is added.
		    ViewState? viewState = null;
            if (State.ClientStatus == ConnectionStatus.Connected)
		    {
		        viewState = ViewState.Connected;
		    }

		    // For example, Connecting and Disconnecting both show as Connecting, and Unset shows
		    // as Disconnected.
		    switch (State.ClientStatus)
		    {
                case ConnectionStatus.Unset:
		        case ConnectionStatus.Disconnected:
                    viewState = ViewState.Disconnected;
                    break;
                case ConnectionStatus.Disconnecting:             
                case ConnectionStatus.Connecting:
                    viewState = ViewState.Connecting;
                    break;
                case ConnectionStatus.Connected:
                    viewState = ViewState.Connected;
                    break;
            }


            // For an unlicensed peer, Unlicensed replaces Connected, so the list never holds both.
            if (State.ClientStatus == ConnectionStatus.Connected && !State.IsLicensed)
		    {
		        viewState = ViewState.Unlicensed;
		    }

            // MaintenanceMode is added first, so a licensed, connected peer in an active window
            // gets [MaintenanceMode, Connected].
            if (State.MaintenanceModeEndTime > DateTimeEx.Now &&
		        State.IsLicensed == true)
            {
                ViewStates.Add(ViewState.MaintenanceMode);
            }

            if (viewState.HasValue)
		    {
		        ViewStates.Add(viewState.Value);
		    }
		}

		/// <summary>
		/// For example, SiteId 3, PeerId 12, name R1 and status Connected give "[3.12]R1:Connected
		/// (RepeaterVirtual)".
		/// </summary>
		public override string Dump() =>
		    $"[{SiteId}.{PeerId}]{State.Name}:{ State.ClientStatus} ({Type})";

		#endregion

		#endregion
	}
}
