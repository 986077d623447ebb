/*
 * Holds one health snapshot of a host: identity, OS, CPU, memory, disk free percentages, processes
 * and SQL database sizes. It can be filled from an EventHealthData message, copied from another
 * instance, or read from a BinaryReader. Binary data is written by OnSerialize and read back by
 * LoadV1_0, so the two must keep the same field order. Every property setter goes through
 * SetField, which raises PropertyChanged only when the stored value actually changes. Replacing a
 * list therefore notifies listeners, but changing a list's contents does not.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.ComponentModel;
using GALVETIX.Health.Transport.Network.Messages.Subscriptions.HealthData;
using GALVETIX.Time;

namespace GALVETIX.Health.Model
{
    public class HealthData : Utility.Serialization.SerializeBin, INotifyPropertyChanged
    {
        public HealthData()
        {
        }

        /// <summary>
        /// Runs the base Deserialize, which delegates the field reading to OnDeserialize.
        /// </summary>
        public HealthData(BinaryReader br)
        {
            Deserialize(br);
        }

        /// <summary>
        /// Accepts message versions 1.0 to 1.4. Any other version returns with the defaults intact:
        /// empty strings, Time at MinValue and empty lists.
        /// </summary>
        public HealthData(EventHealthData d, Version dataParsedFrom)
        {
            if (dataParsedFrom.Major == 1)
            {
                switch (dataParsedFrom.Minor)
                {
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                        InitFrom1_0(d, dataParsedFrom);
                        break;
                    default:
                        return;
                }
            }
        }

        /// <summary>
        /// Copies through Update, so the source and its two lists must not be null.
        /// </summary>
        public HealthData(HealthData source)
        {
            Update(source);
        }


        /// <summary>
        /// Reports version 1.1. OnDeserialize reads minors 0 and 1 with the same reader.
        /// </summary>
        protected override Version GetVersion() { return new Version(1, 1); }

        /// <summary>
        /// Each scalar is assigned through its setter and raises PropertyChanged only if it
        /// differs. The two lists are shallow-copied into new lists, so their events always fire
        /// and later changes to the other object's lists do not show here, although the ProcessInfo
        /// items are shared. The four database size objects are kept and updated through their own
        /// Update. No setter runs for them, so they raise no property change here.
        /// </summary>
        public void Update(HealthData other)
        {
            IsValid = other.IsValid;
            ErrorMessage = other.ErrorMessage;
            SourceName = other.SourceName;
            Host = other.Host;
            Port = other.Port;
            Time = other.Time;
            OsName = other.OsName;
            OsVersion = other.OsVersion;
            Cpu = other.Cpu;
            CpuPC = other.CpuPC;
            MemoryMb = other.MemoryMb;
            AvailablePhysicalMemoryMb = other.AvailablePhysicalMemoryMb;
            AvailableVirtualMemoryMb = other.AvailableVirtualMemoryMb;
            TotalPhysicalMemoryMb = other.TotalPhysicalMemoryMb;
            TotalVirtualMemoryMb = other.TotalVirtualMemoryMb;

            // Constructing a List from a null collection throws ArgumentNullException, so the
            // other object's lists must be non-null.
            DisksFreePercent = new List<Tuple<string, double>>(other.DisksFreePercent);
            Processes = new List<ProcessInfo>(other.Processes);

            SqlServerVersion = other.SqlServerVersion;
            DbDataSizes.Update(other.DbDataSizes);
            DbLogSizes.Update(other.DbLogSizes);
            DbMaxSizes.Update(other.DbMaxSizes);
            DbRemainingSpace.Update(other.DbRemainingSpace);
        }

        /// <summary>
        /// Field order here must match LoadV1_0 exactly; a reader relies only on position.
        /// </summary>
        protected override void OnSerialize(BinaryWriter bw)
        {
            bw.Write(IsValid);
            // Writes a presence flag before the message. A null or whitespace-only message writes
            // false and no string. It then reads back as the field default, which is null on a
            // fresh object.
            bw.Write(!string.IsNullOrWhiteSpace(ErrorMessage));
            if (!string.IsNullOrWhiteSpace(ErrorMessage))
                bw.Write(ErrorMessage);
            // BinaryWriter.Write(string) throws on null, so SourceName, Host, OsName, OsVersion
            // and SqlServerVersion must not be null. Their fields start as empty strings for that
            // reason.
            bw.Write(SourceName);
            bw.Write(Host);
            bw.Write(Port);
            Time.Serialize(bw);
            bw.Write(OsName);
            bw.Write(OsVersion);
            bw.Write(Cpu);
            bw.Write(CpuPC);
            bw.Write(MemoryMb);
            bw.Write(AvailablePhysicalMemoryMb);
            bw.Write(AvailableVirtualMemoryMb);
            bw.Write(TotalPhysicalMemoryMb);
            bw.Write(TotalVirtualMemoryMb);

            // Each list is written with its count first, so the reader knows how many entries
            // follow. For example, two disks write 2, then ("C:", 40.5) and ("D:", 12.0) as
            // string–double pairs.
            bw.Write(DisksFreePercent.Count);
            foreach (var h in DisksFreePercent)
            {
                bw.Write(h.Item1);
                bw.Write(h.Item2);
            }

            // Each process writes itself. LoadV1_0 reads it back through the ProcessInfo
            // BinaryReader constructor.
            bw.Write(Processes.Count);
            foreach (var h in Processes)
                h.Serialize(bw);

            bw.Write(SqlServerVersion);
            DbDataSizes.Serialize(bw);
            DbLogSizes.Serialize(bw);
            DbMaxSizes.Serialize(bw);
            DbRemainingSpace.Serialize(bw);
        }

        /// <summary>
        /// Minors 0 and 1 share one reader. Data stamped with any other 1.x minor is skipped and
        /// leaves the object empty. Any major other than 1
        /// throws.
        /// </summary>
        protected override void OnDeserialize(BinaryReader r, Version v)
        {
            // Data written by this class's own OnSerialize uses the 1.1 layout, which the shared
            // reader below handles.
            if (v.Major == 1)
                switch (v.Minor)
                {
                    case 0:
                    case 1:
                        LoadV1_0(r);
                        break;
                    default:
                        return;
                }
            else
                throw new InvalidOperationException();
        }


        /// <summary>
        /// Disk and process entries are appended to the existing lists rather than replacing them.
        /// Reading into an instance that already has entries would combine the old and new ones;
        /// from the BinaryReader constructor the lists start empty. The four database size objects
        /// are replaced by new ones read from the stream.
        /// </summary>
        private void LoadV1_0(BinaryReader br)
        {
            IsValid = br.ReadBoolean();
            // This reads the presence flag written by OnSerialize. When it is false, ErrorMessage
            // keeps its current value.
            if (br.ReadBoolean())
                ErrorMessage = br.ReadString();
            SourceName = br.ReadString();
            Host = br.ReadString();
            Port = br.ReadInt32();
            Time = DateTimeEx.Deserialize(br, false);
            OsName = br.ReadString();
            OsVersion = br.ReadString();
            Cpu = br.ReadDouble();
            CpuPC = br.ReadDouble();
            MemoryMb = br.ReadDouble();
            AvailablePhysicalMemoryMb = br.ReadDouble();
            AvailableVirtualMemoryMb = br.ReadDouble();
            TotalPhysicalMemoryMb = br.ReadDouble();
            TotalVirtualMemoryMb = br.ReadDouble();

            // Reads the count prefix, then exactly that many string–double pairs.
            int n = br.ReadInt32();
            for (int i = 0; i < n; i++)
                DisksFreePercent.Add(Tuple.Create(br.ReadString(), br.ReadDouble()));

            int m = br.ReadInt32();
            for (int i = 0; i < m; i++)
                Processes.Add(new ProcessInfo(br));

            SqlServerVersion = br.ReadString();
            DbDataSizes = new DatabaseSizesMb(br);
            DbLogSizes = new DatabaseSizesMb(br);
            DbMaxSizes = new DatabaseSizesMb(br);
            DbRemainingSpace = new DatabaseSizesMb(br);
        }

        /// <summary>
        /// Builds fresh lists sized to the message counts and converts each process with the same
        /// version. Each database size object is rebuilt from the message's key–value pairs. The
        /// message's lists and size collections must be non-null.
        /// </summary>
        private void InitFrom1_0(EventHealthData d, Version dataParsedFrom)
        {
            IsValid = d.IsValid;
            ErrorMessage = d.ErrorMessage;
            SourceName = d.SourceName;
            Host = d.Host;
            Port = d.Port;
            Time = d.Time;
            OsName = d.OsName;
            OsVersion = d.OsVersion;
            Cpu = d.Cpu;
            CpuPC = d.CpuPC;
            MemoryMb = d.MemoryMb;
            AvailablePhysicalMemoryMb = d.AvailablePhysicalMemoryMb;
            AvailableVirtualMemoryMb = d.AvailableVirtualMemoryMb;
            TotalPhysicalMemoryMb = d.TotalPhysicalMemoryMb;
            TotalVirtualMemoryMb = d.TotalVirtualMemoryMb;

            DisksFreePercent = new List<Tuple<string, double>>(d.DisksFreePercent.Count);
            foreach (var kvp in d.DisksFreePercent)
                DisksFreePercent.Add(Tuple.Create(kvp.Item1, kvp.Item2));

            Processes = new List<ProcessInfo>(d.Processes.Count);
            foreach (var k in d.Processes)
                Processes.Add(new ProcessInfo(k, dataParsedFrom));

            SqlServerVersion = d.SqlServerVersion;
            DbDataSizes = new DatabaseSizesMb();
            foreach (var kvp in d.DbDataSizes)
                DbDataSizes.Data.Add(kvp.Key, kvp.Value);
            DbLogSizes = new DatabaseSizesMb();
            foreach (var kvp in d.DbLogSizes)
                DbLogSizes.Data.Add(kvp.Key, kvp.Value);
            DbMaxSizes = new DatabaseSizesMb();
            foreach (var kvp in d.DbMaxSizes)
                DbMaxSizes.Data.Add(kvp.Key, kvp.Value);
            DbRemainingSpace = new DatabaseSizesMb();
            foreach (var kvp in d.DbRemainingSpace)
                DbRemainingSpace.Data.Add(kvp.Key, kvp.Value);
        }

        /// <summary>
        /// Builds a multi-line text report. The endpoint line appears only when Host is non-blank
        /// and Port is above 0. The error line appears when the snapshot is invalid or has a
        /// message, so an invalid snapshot with no message prints an empty "Error message:". Table
        /// rows follow the names in DbDataSizes only; a name that appears only in the log, max or
        /// remaining sizes is not listed.
        /// </summary>
        public string Dump()
        {
            var sb = new StringBuilder();
            // Only the time of day in UTC is printed; the date is left out.
            sb.AppendLine($"Sent Time UTC: {Time.UtcDateTime.ToLongTimeString()}");
            if (!string.IsNullOrWhiteSpace(Host) && Port > 0)
                sb.AppendLine($"Source EP:" + $"{Host}:{Port}");
            if (!IsValid || !string.IsNullOrWhiteSpace(ErrorMessage))
                sb.AppendLine($"Error message: {ErrorMessage}");
            sb.AppendLine($"Source Name: {SourceName}");
            sb.AppendLine($"OS: {OsName}");
            sb.AppendLine($"OS Version: {OsVersion}");
            sb.AppendLine($"CPU: {Cpu}%");
            sb.AppendLine($"CPUPC: {CpuPC}%");
            sb.AppendLine($"Process Memory: {MemoryMb}Mb");
            sb.AppendLine($"Available Physical Memory: {AvailablePhysicalMemoryMb}Mb");
            sb.AppendLine($"Available Virtual Memory: {AvailableVirtualMemoryMb}Mb");
            sb.AppendLine($"Total Physical Memory: {TotalPhysicalMemoryMb}Mb");
            sb.AppendLine($"Total Virtual Memory: {TotalVirtualMemoryMb}Mb");
            sb.AppendLine($"Disk free percents:");
            foreach (var dp in DisksFreePercent)
                sb.AppendLine($"[{dp.Item1}]: {dp.Item2}");
            sb.AppendLine("SQL");
            sb.AppendLine($"Version: {SqlServerVersion}");
            if (!DbDataSizes.GetNames().Any())
            {
                sb.AppendLine("No database added");
            }
            else
            {
                sb.AppendLine("Database | Data size | Log size | Max size (All in Gb) | Remaining space");
                foreach (var name in DbDataSizes.GetNames())
                    sb.AppendLine(
                        $"{name} | {DbDataSizes.GetValue(name)} | {DbLogSizes.GetValue(name)} | {DbMaxSizes.GetValue(name)} | {DbRemainingSpace.GetValue(name)}");
            }

            return sb.ToString();
        }

        public override string ToString() { return "Health Data for " + Host; }



        #region Fields
        /// <summary>
        /// The string fields start empty, so a fresh object can be serialized without null strings.
        /// The exception is m_errorMessage, which the presence flag covers.
        /// </summary>
        private bool m_isValid;
        private string m_errorMessage;
        private string m_sourceName = "";
        private string m_host = "";
        private int m_port;
        /// <summary>
        /// Time starts at DateTimeEx.MinValue until a message, copy or stream sets it.
        /// </summary>
        private DateTimeEx m_time = DateTimeEx.MinValue;
        private string m_osName = "";
        private string m_osVersion = "";
        private double m_cpu;
        private double m_cpuPc;
        private double m_memoryMb;
        private double m_availablePhysicalMemoryMb;
        private double m_availableVirtualMemoryMb;
        private double m_totalPhysicalMemoryMb;
        private double m_totalVirtualMemoryMb;
        private List<Tuple<string, double>> m_disksFreePercent = new List<Tuple<string, double>>();
        private List<ProcessInfo> m_processes = new List<ProcessInfo>();
        private string m_sqlServerVersion = "";
        private DatabaseSizesMb m_dbDataSizes = new DatabaseSizesMb();
        private DatabaseSizesMb m_dbLogSizes = new DatabaseSizesMb();
        private DatabaseSizesMb m_dbMaxSizes = new DatabaseSizesMb();
        private DatabaseSizesMb m_dbRemainingSpace = new DatabaseSizesMb();
        #endregion


        #region Public Properties

        public bool IsValid
        {
            get => m_isValid;
            set => SetField(ref m_isValid, value);
        }

        public string ErrorMessage
        {
            get => m_errorMessage;
            set => SetField(ref m_errorMessage, value);
        }

        public string SourceName
        {
            get => m_sourceName;
            set => SetField(ref m_sourceName, value);
        }

        public string Host
        {
            get => m_host;
            set => SetField(ref m_host, value);
        }

        public int Port
        {
            get => m_port;
            set => SetField(ref m_port, value);
        }

        /// <summary>
        /// Browsable(false) hides Time from designer property grids. It stays public in code.
        /// </summary>
        [Browsable(false)]
        public DateTimeEx Time
        {
            get => m_time;
            set => SetField(ref m_time, value);
        }

        public string OsName
        {
            get => m_osName;
            set => SetField(ref m_osName, value);
        }

        public string OsVersion
        {
            get => m_osVersion;
            set => SetField(ref m_osVersion, value);
        }

        public double Cpu
        {
            get => m_cpu;
            set => SetField(ref m_cpu, value);
        }

        public double CpuPC
        {
            get => m_cpuPc;
            set => SetField(ref m_cpuPc, value);
        }

        public double MemoryMb
        {
            get => m_memoryMb;
            set => SetField(ref m_memoryMb, value);
        }

        public double AvailablePhysicalMemoryMb
        {
            get => m_availablePhysicalMemoryMb;
            set => SetField(ref m_availablePhysicalMemoryMb, value);
        }

        public double AvailableVirtualMemoryMb
        {
            get => m_availableVirtualMemoryMb;
            set => SetField(ref m_availableVirtualMemoryMb, value);
        }

        public double TotalPhysicalMemoryMb
        {
            get => m_totalPhysicalMemoryMb;
            set => SetField(ref m_totalPhysicalMemoryMb, value);
        }

        public double TotalVirtualMemoryMb
        {
            get => m_totalVirtualMemoryMb;
            set => SetField(ref m_totalVirtualMemoryMb, value);
        }

        /// <summary>
        /// Assigning a new list raises PropertyChanged; adding to or removing from the current list
        /// does not.
        /// </summary>
        public List<Tuple<string, double>> DisksFreePercent
        {
            get => m_disksFreePercent;
            set => SetField(ref m_disksFreePercent, value);
        }

        public List<ProcessInfo> Processes
        {
            get => m_processes;
            set => SetField(ref m_processes, value);
        }


        public string SqlServerVersion
        {
            get => m_sqlServerVersion;
            set => SetField(ref m_sqlServerVersion, value);
        }

        public DatabaseSizesMb DbDataSizes
        {
            get => m_dbDataSizes;
            set => SetField(ref m_dbDataSizes, value);
        }

        public DatabaseSizesMb DbLogSizes
        {
            get => m_dbLogSizes;
            set => SetField(ref m_dbLogSizes, value);
        }

        public DatabaseSizesMb DbMaxSizes
        {
            get => m_dbMaxSizes;
            set => SetField(ref m_dbMaxSizes, value);
        }

        public DatabaseSizesMb DbRemainingSpace
        {
            get => m_dbRemainingSpace;
            set => SetField(ref m_dbRemainingSpace, value);
        }
        
        #endregion
        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName supplies the calling property's name, so setters never pass it
        /// explicitly.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// Stores the value and notifies only when it changed, and returns whether it did. Lists
        /// compare by reference, so assigning a different list with the same contents still counts
        /// as a change.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // For example, setting Cpu from 12.5 to 12.5 returns false and raises nothing. Setting
            // it to 13.0 stores the value and raises PropertyChanged for "Cpu".
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }
        #endregion
    }

}
