/*
 * Turns a Protocols value into its display name for messages and logs, such as the text of
 * ListenerNotStartedException.
 */
using System;

namespace GALVETIX.Health.Transport
{
	public static class ProtocolName
	{
		public static String GetName(Protocols protocol)
		{
			switch (protocol)
			{
				case Protocols.RAW:
					return "RAW";
				case Protocols.ARS:
					return "ARS";
				case Protocols.TLM:
					return "TLM";
				case Protocols.TMS:
					return "TMS";
				case Protocols.GPS:
					return "GPS";
				case Protocols.HEALTH:
					return "HEALTH";
				case Protocols.XNL:
					return "XNL";
				case Protocols.ICMP:
					return "ICMP";
				case Protocols.SPRITE:
					return "SPRITE";

				case Protocols.RETR:
					return "RETR";

				case Protocols.PN:
					return "PN";
				case Protocols.KTERM:
					return "KTERM";
				// A few names differ from the enum identifier: IC_F1721D gets a hyphen, XRT
				// becomes XRT-9000, FS5000 becomes FS-5000 and SIGMA becomes Sigma.
				case Protocols.IC_F1721D:
					return "IC-F1721D";
				
				case Protocols.UDATA:
					return "UDATA";
				case Protocols.NVX:
					return "NVX";

				case Protocols.NSP:
					return "NSP";
				case Protocols.XRT:
					return "XRT-9000";
				case Protocols.FS5000:
					return "FS-5000";
				case Protocols.SWIFT:
					return "SWIFT";
				case Protocols.G4S:
					return "G4S";
				case Protocols.MNIS:
					return "MNIS";
				case Protocols.STUN:
					return "STUN";
				case Protocols.WAVE:
					return "WAVE";
				case Protocols.KAIROS:
					return "KAIROS";
				case Protocols.SIGMA:
					return "Sigma";
				// Any value without a case, including numbers that have no enum name, falls back
				// to the enum's ToString.
				default:
					return protocol.ToString();
			}
		}
	}
}
