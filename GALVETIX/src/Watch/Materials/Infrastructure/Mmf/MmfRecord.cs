using GALVETIX.Time;

namespace GALVETIX.Watch.Materials.Infrastructure.Mmf
{
	/// <summary>
	/// One message waiting to be written to the shared memory, with its running number and the
	/// time it was queued (old records are dropped).
	/// </summary>
	public class MmfRecord
	{
		public MmfRecord(string data, int uniqRecordNumber)
		{
			Data = data;
			UniqRecordNumber = uniqRecordNumber;
			CreatedDate = DateTimeEx.Now;
		}

		public string Data { get; }

		public int UniqRecordNumber { get; }

		public DateTimeEx CreatedDate { get; }
	}
}
