using System;
using System.Net;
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
	/// <summary>
	/// CapMax system entry; it is identified by Info.Id rather than by its own Id field.
	/// </summary>
	public class CapMax : DataWithState<CapMax>
    {
	    [JsonConstructor]
		#region Constructors/destructors

		/// <summary>   Initializes a new instance of the CapMax class. </summary>
		public CapMax()
		{
		}

		/// <summary>   Initializes a new instance of the CapMax class. </summary>
		///
		/// <param name="state">   The state. </param>
		/// <param name="info">    The system information. </param>
		public CapMax(StateInfo state, SystemInfo info) : base(state)
		{
			// The icon is set at construction only; UpdateComputedProperties never resets it.
			IconType = IconType.CapMax;
			Info = info;
			UpdateComputedProperties();
		}
		#endregion

		private SystemInfo m_info;
        public SystemInfo Info
        {
            get => m_info;
            set => SetField(ref m_info, value);
        }

        private IPEndPoint m_currentTcEndpoint;
		[JsonConverter(typeof(IpEndpointConverter))]
		public IPEndPoint CurrentTcEndpoint
		{
			get => m_currentTcEndpoint;
			set => SetField(ref m_currentTcEndpoint, value);
		}

        #region Implementation

        #region Data<CapMax> overrides

        /// <summary>   Gets the data type. </summary>
        ///
        /// <value> The type. </value>
        public override DataType Type =>
            DataType.CapMax;

        /// <summary>   Accept. </summary>
        ///
        /// <param name="f">    A Func&lt;IDataVisitor&gt; to process. </param>
        public override IData GetKeyPart() => new KeySystem(Info.Id);

        public override void Accept(Func<IDataVisitor> f) =>
            f().Visit(this);

        /// <summary>   Dumps this object. </summary>
        ///
        /// <returns>   A string representation of this CapMax. </returns>
        public override string Dump() =>
            State.Name;

		/// <summary>   Updates the given source. </summary>
		///
		/// <exception cref="InvalidOperationException">   Thrown when the requested operation is invalid. </exception>
		///
		/// <param name="source">   The source. </param>
		public override void Update(CapMax source)
		{
			// Info must not be null on either side, or this comparison throws
			// NullReferenceException.
			if (Info.Id != source.Info.Id)
			{
				throw new InvalidOperationException();
			}

			base.Update(source);
			// Info is updated in place, so the existing SystemInfo reference is kept.
			Info.Update(source.Info);
			CurrentTcEndpoint = source.CurrentTcEndpoint;
		}

		public override void UpdateComputedProperties()
		{    //Check state
			ViewStates.Clear();

			// Nullable, so a status that no case handles adds no primary state at all.
			ViewState? viewState = null;

			if (State.ClientStatus == ConnectionStatus.Connected)
			{
				viewState = ViewState.Connected;
			}

			// This switch sets Connected again, so the if above it changes nothing.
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


			if (State.ClientStatus == ConnectionStatus.Connected && !State.IsLicensed)
			{
				viewState = ViewState.Unlicensed;
			}

			// Maintenance is shown only for licensed systems, and it always comes before the
			// primary state.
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

		#endregion

		#endregion
	}
}
