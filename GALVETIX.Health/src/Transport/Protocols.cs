namespace GALVETIX.Health.Transport
{
	/// <summary>
	/// Data protocols that a session listens for (ProtocolName gives their display names).
	/// </summary>
	public enum Protocols
	{
		RAW,
		ARS,
		TLM,
		TMS,
		GPS,
		HEALTH,
		XNL,
		ICMP,
		SPRITE,
		RETR,
		PN,
		KTERM,
		IC_F1721D,
		UDATA,
		NVX,
		NSP,
		XRT,
		FS5000,
		SWIFT,
		G4S,
		MNIS,
		STUN,
		WAVE,
		KAIROS,
		SIGMA
	}
}
