using System;

namespace GALVETIX.Watch.UI.WPF.Network.Services.AudioFeed
{
	/// <summary>
	/// API AudioFeedService
	/// </summary>
	public interface IAudioFeed : IDisposable
	{
		/// <summary>
		/// Event occurs when some bufer with audio is ready
		/// </summary>
		event EventHandler<AudioPacketReceivedEventArgs> AudioReceived;

		/// <summary>
		/// Event occurs when value IsActive is changed
		/// </summary>
		event EventHandler IsActiveChanged;

		/// <summary>
		/// Starts the Channel
		/// </summary>
		void Start();

		/// <summary>
		/// Stops the Channel
		/// calling IsActive returns false until next Start call
		/// Channel value will also set to null, 
		/// but associated values like host associated with this object will be stored
		/// </summary>
		void Stop();

		/// <summary>
		/// Shows that this Channel is active if
		/// IsAcive returns false thear is no any connections to 
		/// that channel is in progress. 
		/// </summary>
		bool IsActive { get; }
	}
}
