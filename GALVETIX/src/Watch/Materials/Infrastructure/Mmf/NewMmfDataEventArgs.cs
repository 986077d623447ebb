using System;

namespace GALVETIX.Watch.Materials.Infrastructure.Mmf
{
	/// <summary>
	/// A message read from the shared memory.
	/// </summary>
	public class NewMmfDataEventArgs : EventArgs
	{
		public NewMmfDataEventArgs(string message)
		{
			Message = message;
		}

		public string Message { get; }
	}
}
