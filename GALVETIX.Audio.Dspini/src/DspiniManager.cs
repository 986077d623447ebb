/*
 * Loads the three native libraries once, in the static constructor, and provides the shared lock
 * that codec construction uses. Calling the empty Initialize triggers that loading.
 */
using System;

namespace GALVETIX.Audio.Dspini
{
	class DspiniManager
	{
		static object m_syncRoot;

		static DspiniManager()
		{
			m_syncRoot = new Object();

			AudioHelper.LoadProcessorRelativeLibrary("res1033.dll");
			AudioHelper.LoadProcessorRelativeLibrary("agc.dll");
			AudioHelper.LoadProcessorRelativeLibrary("ncse.dll");
		}
		public static void Initialize()
		{
		}
		public static object SyncRoot
		{
			get { return m_syncRoot; }
		}
	}
}
