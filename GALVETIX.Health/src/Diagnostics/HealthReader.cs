using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using GALVETIX.Health.Model;
using GALVETIX.Time;
using Microsoft.VisualBasic.Devices;

namespace GALVETIX.Health.Diagnostics
{
    /// <summary>
    /// Gathers the figures the health server pushes: this process and this machine (CPU, memory,
    /// disks) and, with a database set and CheckSql on, the SQL Server version and the sizes of the
    /// database files. A failure gives an invalid result with the error message, not an exception.
    /// </summary>
    public static class HealthReader
    {
        private const double C_MB = 1024.0 * 1024.0;

        /// <summary>
        /// Data and log files of the checked database: logical name, type (0 data, 1 log), size and
        /// maximum size in 8 KB pages (maximum -1 means unlimited).
        /// </summary>
        private const string C_SQL_DB_FILES =
            "SELECT name, type, size, max_size FROM sys.master_files WHERE database_id = DB_ID(@database)";

        private static readonly object s_cpuSync = new object();
        private static TimeSpan s_lastCpuTime;
        private static DateTime s_lastCpuSample;
        private static PerformanceCounter s_machineCpu;

        public static Task<HealthData> GetCurrentDataTask(HealthReaderConfig config)
        {
            return Task.Run(() => GetCurrentData(config));
        }

        public static HealthData GetCurrentData(HealthReaderConfig config)
        {
            var data = new HealthData
            {
                SourceName = config.Name ?? "",
                Time = DateTimeEx.Now
            };
            try
            {
                data.Host = Dns.GetHostName();
                data.OsName = Environment.OSVersion.Platform.ToString();
                data.OsVersion = Environment.OSVersion.VersionString;

                using (var process = Process.GetCurrentProcess())
                {
                    data.Cpu = processCpuPercent(process);
                    data.MemoryMb = process.PrivateMemorySize64 / C_MB;
                    data.Processes = new List<ProcessInfo> { readProcess(process) };
                }

                var computer = new ComputerInfo();
                data.TotalPhysicalMemoryMb = computer.TotalPhysicalMemory / C_MB;
                data.AvailablePhysicalMemoryMb = computer.AvailablePhysicalMemory / C_MB;
                data.TotalVirtualMemoryMb = computer.TotalVirtualMemory / C_MB;
                data.AvailableVirtualMemoryMb = computer.AvailableVirtualMemory / C_MB;
                data.CpuPC = machineCpuPercent();

                data.DisksFreePercent = DriveInfo.GetDrives()
                    .Where(d => d.DriveType == DriveType.Fixed && d.IsReady && d.TotalSize > 0)
                    .Select(d => Tuple.Create(d.Name, Math.Round(100.0 * d.AvailableFreeSpace / d.TotalSize, 1)))
                    .ToList();

                if (config.CheckSql && !string.IsNullOrWhiteSpace(config.ConnectionString) && !string.IsNullOrWhiteSpace(config.Database))
                    readDatabase(config, data);

                data.IsValid = true;
            }
            catch (Exception ex)
            {
                data.IsValid = false;
                data.ErrorMessage = ex.Message;
            }
            return data;
        }

        /// <summary>
        /// CPU use of this process since the previous reading, in percent of all processors.
        /// The first reading measures from the process start.
        /// </summary>
        private static double processCpuPercent(Process process)
        {
            lock (s_cpuSync)
            {
                var now = DateTime.UtcNow;
                var cpuTime = process.TotalProcessorTime;
                var since = s_lastCpuSample == default(DateTime) ? process.StartTime.ToUniversalTime() : s_lastCpuSample;
                var used = cpuTime - s_lastCpuTime;
                s_lastCpuSample = now;
                s_lastCpuTime = cpuTime;

                var wall = (now - since).TotalMilliseconds * Environment.ProcessorCount;
                return wall > 0 ? Math.Round(Math.Min(100.0, 100.0 * used.TotalMilliseconds / wall), 1) : 0;
            }
        }

        /// <summary>
        /// CPU use of the whole machine since the previous reading, in percent (the first reading
        /// of the counter gives 0).
        /// </summary>
        private static double machineCpuPercent()
        {
            lock (s_cpuSync)
            {
                if (s_machineCpu == null)
                    s_machineCpu = new PerformanceCounter("Processor", "% Processor Time", "_Total");
                return Math.Round(s_machineCpu.NextValue(), 1);
            }
        }

        private static ProcessInfo readProcess(Process process)
        {
            return new ProcessInfo
            {
                ProcessId = process.Id,
                SessionId = process.SessionId,
                PoolPagedBytes = process.PagedSystemMemorySize64,
                PoolNonPagedBytes = process.NonpagedSystemMemorySize64,
                VirtualBytes = process.VirtualMemorySize64,
                VirtualBytesPeak = process.PeakVirtualMemorySize64,
                WorkingSet = process.WorkingSet64,
                WorkingSetPeak = process.PeakWorkingSet64,
                PageFileBytes = process.PagedMemorySize64,
                PageFileBytesPeak = process.PeakPagedMemorySize64,
                PrivateBytes = process.PrivateMemorySize64,
                WorkingSetPrivateSize = process.PrivateMemorySize64,
                BasePriority = process.BasePriority,
                ProcessName = process.ProcessName,
                NumberOfThreads = (uint)process.Threads.Count
            };
        }

        /// <summary>
        /// Sizes are in MB (pages of 8 KB). The remaining space of a file with a maximum size is
        /// that maximum less its size; a file without a maximum has no maximum or remaining entry.
        /// </summary>
        private static void readDatabase(HealthReaderConfig config, HealthData data)
        {
            using (var connection = new SqlConnection(config.ConnectionString))
            {
                connection.Open();
                data.SqlServerVersion = connection.ServerVersion;

                using (var command = new SqlCommand(C_SQL_DB_FILES, connection))
                {
                    command.CommandTimeout = config.SqlCmdTimeout;
                    command.Parameters.AddWithValue("@database", config.Database);
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var name = reader.GetString(0);
                            var type = Convert.ToInt32(reader.GetValue(1));
                            var sizeMb = Convert.ToInt64(reader.GetValue(2)) * 8 / 1024.0;
                            var maxPages = Convert.ToInt64(reader.GetValue(3));

                            if (type == 1)
                                data.DbLogSizes.Add(name, sizeMb);
                            else
                                data.DbDataSizes.Add(name, sizeMb);

                            if (maxPages > 0)
                            {
                                var maxMb = maxPages * 8 / 1024.0;
                                data.DbMaxSizes.Add(name, maxMb);
                                data.DbRemainingSpace.Add(name, maxMb - sizeMb);
                            }
                        }
                    }
                }
            }
        }
    }
}
