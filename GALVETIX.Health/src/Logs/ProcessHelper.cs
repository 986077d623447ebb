using System.Diagnostics;
using System.Text;

namespace GALVETIX.Health.Logs
{
    /// <summary>
    /// The state of this process, for logs of out-of-memory and Win32 errors.
    /// </summary>
    public static class ProcessHelper
    {
        /// <summary>
        /// One line a figure: name and id, memory in bytes, handles and threads.
        /// </summary>
        public static string GetInfo()
        {
            using (var process = Process.GetCurrentProcess())
            {
                var sb = new StringBuilder();
                sb.AppendLine("------------ Process ------------ ");
                sb.AppendLine($"Process: {process.ProcessName} ({process.Id})");
                sb.AppendLine($"WorkingSet: {process.WorkingSet64}");
                sb.AppendLine($"PrivateBytes: {process.PrivateMemorySize64}");
                sb.AppendLine($"VirtualBytes: {process.VirtualMemorySize64}");
                sb.AppendLine($"Handles: {process.HandleCount}");
                sb.AppendLine($"Threads: {process.Threads.Count}");
                return sb.ToString();
            }
        }
    }
}
