namespace GALVETIX.Shared.Monitoring.License
{
	/// <summary>
	/// Token shared by the licence checkers of one walk over the systems: it counts the systems
	/// already admitted, so each checker asks the licence about one more.
	/// </summary>
	public class VisitResult
	{
		private int m_systemCount;

		/// <summary>
		/// Counts one more system and returns the number counted before it, which is the number
		/// already in use that the licence count checks take.
		/// </summary>
		public int IncrementSystemCount()
		{
			return m_systemCount++;
		}
	}
}
