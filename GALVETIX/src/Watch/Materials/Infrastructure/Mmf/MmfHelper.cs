using System;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Security.AccessControl;
using System.Security.Principal;

namespace GALVETIX.Watch.Materials.Infrastructure.Mmf
{
	/// <summary>
	/// Opens (or creates) a named memory-mapped file that the given account may use fully. Run
	/// OpenMmfFile on its own thread and wait for Ready: the result, or the exception met, is then
	/// set.
	/// </summary>
	public class MmfHelper
	{
		private readonly string m_fileName;
		private readonly long m_capacity;
		private readonly NTAccount m_account;
		private volatile bool m_ready;

		public MmfHelper(string fileName, long capacity, NTAccount account)
		{
			m_fileName = fileName;
			m_capacity = capacity;
			m_account = account;
		}

		public bool Ready { get { return m_ready; } }

		public Exception Exception { get; private set; }

		public MemoryMappedFile Result { get; private set; }

		public void OpenMmfFile()
		{
			try
			{
				var security = new MemoryMappedFileSecurity();
				security.AddAccessRule(new AccessRule<MemoryMappedFileRights>(m_account, MemoryMappedFileRights.FullControl, AccessControlType.Allow));
				Result = MemoryMappedFile.CreateOrOpen(m_fileName, m_capacity, MemoryMappedFileAccess.ReadWrite,
					MemoryMappedFileOptions.None, security, HandleInheritability.None);
			}
			catch(Exception e)
			{
				Exception = e;
			}
			finally
			{
				m_ready = true;
			}
		}
	}
}
