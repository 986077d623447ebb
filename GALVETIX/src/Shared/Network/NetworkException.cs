/*
 * Exception type for network errors, with an optional inner exception.
 */
using System;

namespace GALVETIX.Shared.Network
{
	public class NetworkException : Exception
	{
		public NetworkException(string message, System.Exception ex)
			: base(message, ex)
		{
		}

		public NetworkException(string message)
			: this(message, null)
		{
		}
	}
}
