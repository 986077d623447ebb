/*
 * Explicit values: Reset 0, Write 1, Reload 2.
 */
namespace GALVETIX.Watch.Objects.TrboSystem.Diagnostics
{
	public enum RdacCommandType
	{
		Reset = 0,
		Write = 1,
		Reload = 2
	}

}
