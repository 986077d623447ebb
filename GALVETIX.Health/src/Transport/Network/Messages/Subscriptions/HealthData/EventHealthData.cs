/*
 * Carries one health sample and moves it between the model and a binary stream. The sample holds
 * validity, an optional error message, source, host and port, a timestamp, OS details, CPU and
 * memory figures, per-disk free percentages, per-process details, the SQL Server version and
 * per-database size tables. The model constructor copies each collection into a new one.
 * RenderV1_0 and ParseV1_0 define the base layout field by field, v1.1 appends the
 * DbRemainingSpace table, and v1.2 to v1.4 delegate to v1.1. Render and parse must keep the same
 * field order and types, since the stream carries no field names or offsets.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace  GALVETIX.Health.Transport.Network.Messages.Subscriptions.HealthData
{
    public class EventHealthData : HealthMessage
    {
        public override CommandEnum Command => CommandEnum.EventHealthData;
        
        public bool IsValid { get; set; } //1 byte

        public string ErrorMessage { get; set; } //nil || string

        public string SourceName { get; set; } //string

        public string Host { get; set; } = ""; //string

        public int Port { get; set; } //4 bytes

        public GALVETIX.Time.DateTimeEx Time { get; set; } = GALVETIX.Time.DateTimeEx.MinValue;

        public string OsName { get; set; } = "";

        public string OsVersion { get; set; } = "";

        public double Cpu { get; set; } //8 bytes

        public double CpuPC { get; set; } //8 bytes

        public double MemoryMb { get; set; } //8 bytes

        public double AvailablePhysicalMemoryMb { get; set; } //8 bytes

        public double AvailableVirtualMemoryMb { get; set; } //8 bytes

        public double TotalPhysicalMemoryMb { get; set; } //8 bytes

        public double TotalVirtualMemoryMb { get; set; } //8 bytes

        public List<Tuple<string, double>> DisksFreePercent { get; set; } = new List<Tuple<string, double>>();

        public List<ProcessInfo> Processes { get; set; } = new List<ProcessInfo>();

        public string SqlServerVersion { get; set; } = "";

        public Dictionary<string, double> DbDataSizes { get; set; } = new Dictionary<string, double>();


        public Dictionary<string, double> DbLogSizes { get; set; } = new Dictionary<string, double>();


        public Dictionary<string, double> DbMaxSizes { get; set; } = new Dictionary<string, double>();

        public Dictionary<string, double> DbRemainingSpace { get; set; } = new Dictionary<string, double>();


        /// <summary>
        /// Copies the model's lists and tables into new collections, so later changes to the
        /// model's collections do not alter this message. Processes are converted to the
        /// message-level ProcessInfo, which also copies their threads.
        /// </summary>
        public EventHealthData(GALVETIX.Health.Model.HealthData data)
        {
            IsValid = data.IsValid;
            ErrorMessage = data.ErrorMessage;
            SourceName = data.SourceName;
            Host = data.Host;
            Port = data.Port;
            Time = data.Time;
            OsName = data.OsName;
            OsVersion = data.OsVersion;
            Cpu = data.Cpu;
            CpuPC = data.CpuPC;
            MemoryMb = data.MemoryMb;
            AvailablePhysicalMemoryMb = data.AvailablePhysicalMemoryMb;
            AvailableVirtualMemoryMb = data.AvailableVirtualMemoryMb;
            TotalPhysicalMemoryMb = data.TotalPhysicalMemoryMb;
            TotalVirtualMemoryMb = data.TotalVirtualMemoryMb;
            DisksFreePercent = new List<Tuple<string, double>>(data.DisksFreePercent);
            Processes = new List<ProcessInfo>();
            foreach (var pi in data.Processes)
            {
                Processes.Add(new ProcessInfo(pi));
            }
            SqlServerVersion = data.SqlServerVersion;
            // Presizes the table to the source count; the new table uses the default string
            // comparer, whatever the source uses.
            DbDataSizes = new Dictionary<string, double>(data.DbDataSizes.Data.Count);
            foreach (var pair in data.DbDataSizes.Data)
            {
                DbDataSizes.Add(pair.Key, pair.Value);
            }
            DbLogSizes = new Dictionary<string, double>(data.DbLogSizes.Data.Count);
            foreach (var pair in data.DbLogSizes.Data)
            {
                DbLogSizes.Add(pair.Key, pair.Value);
            }
            DbMaxSizes = new Dictionary<string, double>(data.DbMaxSizes.Data.Count);
            foreach (var pair in data.DbMaxSizes.Data)
            {
                DbMaxSizes.Add(pair.Key, pair.Value);
            }
            DbRemainingSpace = new Dictionary<string, double>(data.DbRemainingSpace.Data.Count);

            foreach (var pair in data.DbRemainingSpace.Data)
            {
                DbRemainingSpace.Add(pair.Key, pair.Value);
            }
        }

        public EventHealthData(byte[] data) : base(data)
        {
        }

        /// <summary>
        /// Writes the base v1.0 layout. ParseV1_0 reads the same fields in this exact order, so
        /// adding, removing or reordering a write here needs the matching change there.
        /// </summary>
        protected override void RenderV1_0(BinaryWriter bw)
        {
            bw.Write(IsValid);

            // Null, empty and whitespace-only messages all write a false flag and no text, so a
            // message of "  " arrives as a null ErrorMessage.
            bw.Write(!string.IsNullOrWhiteSpace(ErrorMessage));
            
            if (!string.IsNullOrWhiteSpace(ErrorMessage))
            {
                bw.Write(ErrorMessage);
            }

            // SourceName, Host, OsName and OsVersion are written without a presence flag, so each
            // must be non-null here, because BinaryWriter.Write(string) throws on null.
            bw.Write(SourceName);
            
            bw.Write(Host);

            bw.Write(Port);
            
            // The timestamp's byte form is defined by DateTimeEx.Serialize and must match
            // DateTimeEx.Deserialize in ParseV1_0.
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
            
            // Each list or table is written as an Int32 count followed by its entries. Two disks,
            // for example, give 4 count bytes and then two pairs, each a name string plus an
            // 8-byte double.
            bw.Write(DisksFreePercent.Count);

            foreach (var t in DisksFreePercent)
            {
                bw.Write(t.Item1);
                bw.Write(t.Item2);
            }

            bw.Write(Processes.Count);

            foreach (var pi in Processes)
            {
                // Each process writes its own record, including its thread list, through
                // ProcessInfo.Serialize.
                pi.Serialize(bw);
            }

            // Unlike the strings above, SqlServerVersion has a presence flag, so null is allowed
            // and is sent as a single false byte.
            bw.Write(SqlServerVersion != null);

            if (SqlServerVersion != null)
            {
                bw.Write(SqlServerVersion);
            }

            // The v1.0 layout ends after DbMaxSizes; DbRemainingSpace is not part of it and is
            // added by RenderV1_1.
            bw.Write(DbDataSizes.Count);

            foreach (var pair in DbDataSizes)
            {
                bw.Write(pair.Key);
                bw.Write(pair.Value);
            }

            bw.Write(DbLogSizes.Count);

            foreach (var pair in DbLogSizes)
            {
                bw.Write(pair.Key);
                bw.Write(pair.Value);
            }

            bw.Write(DbMaxSizes.Count);

            foreach (var pair in DbMaxSizes)
            {
                bw.Write(pair.Key);
                bw.Write(pair.Value);
            }
        }

        /// <summary>
        /// Extends the v1.0 layout by appending DbRemainingSpace at the end, so a v1.1 reader
        /// consumes the v1.0 fields first and then this table.
        /// </summary>
        protected override void RenderV1_1(BinaryWriter bw)
        {
            RenderV1_0(bw);

            bw.Write(DbRemainingSpace.Count);

            foreach (var pair in DbRemainingSpace)
            {
                bw.Write(pair.Key);
                bw.Write(pair.Value);
            }
        }

        /// <summary>
        /// v1.2 has no new fields for this message, so it writes exactly the v1.1 layout; v1.3 and
        /// v1.4 chain down to here in the same way.
        /// </summary>
        protected override void RenderV1_2(BinaryWriter bw)
        {
            RenderV1_1(bw);
        }


        protected override void RenderV1_3(BinaryWriter bw)
        {
            RenderV1_2(bw);
        }

        protected override void RenderV1_4(BinaryWriter bw)
        {
            RenderV1_3(bw);
        }

        /// <summary>
        /// Reads the fields in RenderV1_0 order. DisksFreePercent and Processes are appended to the
        /// existing lists rather than replaced, and a negative count for either simply skips the
        /// loop. The database tables are recreated, and a negative count for any of them throws
        /// InvalidDataException.
        /// </summary>
        protected override void ParseV1_0(BinaryReader br)
        {
            IsValid = br.ReadBoolean();

            if (br.ReadBoolean())
            {
                // With a false flag, ErrorMessage is not assigned and keeps its current value,
                // which is null on a fresh instance.
                ErrorMessage = br.ReadString();
            }

            SourceName = br.ReadString();

            Host = br.ReadString();

            Port = br.ReadInt32();

            Time = GALVETIX.Time.DateTimeEx.Deserialize(br, false);

            OsName = br.ReadString();

            OsVersion = br.ReadString();

            Cpu = br.ReadDouble();

            CpuPC = br.ReadDouble();

            MemoryMb = br.ReadDouble();

            AvailablePhysicalMemoryMb = br.ReadDouble();

            AvailableVirtualMemoryMb = br.ReadDouble();

            TotalPhysicalMemoryMb = br.ReadDouble();

            TotalVirtualMemoryMb = br.ReadDouble();

            var count = br.ReadInt32();

            for (int i = 0; i < count; i++)
            {
                // C# evaluates arguments left to right, so the disk name is read before its
                // percentage, matching the write order.
                DisksFreePercent.Add(Tuple.Create(br.ReadString(), br.ReadDouble()));
            }

            count = br.ReadInt32();

            for (var i = 0; i < count; i++)
            {
                Processes.Add(new ProcessInfo(br));
            }

            // When the flag is false, SqlServerVersion is not assigned, so a fresh instance keeps
            // its initial empty string and a null sent by the writer arrives as "".
            if (br.ReadBoolean())
            {
                SqlServerVersion = br.ReadString();
            }
            count = br.ReadInt32();

            if (count < 0)
            {
                throw new InvalidDataException("Invalid DbDataSizes count");
            }

            DbDataSizes = new Dictionary<string, double>();

            for (var i = 0; i < count; i++)
            {
                // Dictionary.Add throws ArgumentException on a repeated key, so a stream with the
                // same database name twice fails here and in the two tables that follow.
                DbDataSizes.Add(br.ReadString(), br.ReadDouble());
            }

            count = br.ReadInt32();

            if (count < 0)
            {
                throw new InvalidDataException("Invalid DbLogSizes count");
            }

            DbLogSizes = new Dictionary<string, double>();

            for (var i = 0; i < count; i++)
            {
                DbLogSizes.Add(br.ReadString(), br.ReadDouble());
            }

            count = br.ReadInt32();

            if (count < 0)
            {
                throw new InvalidDataException("Invalid DbMaxSizes count");
            }

            DbMaxSizes = new Dictionary<string, double>();

            for (var i = 0; i < count; i++)
            {
                DbMaxSizes.Add(br.ReadString(), br.ReadDouble());
            }
        }

        /// <summary>
        /// Reads the full v1.0 layout first and then the appended DbRemainingSpace table. Given a
        /// v1.0 stream, the count read here would run past its end.
        /// </summary>
        protected override void ParseV1_1(BinaryReader br)
        {
            ParseV1_0(br);

            var count = br.ReadInt32();

            if (count < 0)
            {
                throw new InvalidDataException("Invalid DbRemainingSpace count");
            }

            DbRemainingSpace = new Dictionary<string, double>();

            for (var i = 0; i < count; i++)
            {
                DbRemainingSpace.Add(br.ReadString(), br.ReadDouble());
            }
        }

        protected override void ParseV1_2(BinaryReader br)
        {
            ParseV1_1(br);
        }

        protected override void ParseV1_3(BinaryReader br)
        {
            ParseV1_2(br);
        }

        protected override void ParseV1_4(BinaryReader br)
        {
            ParseV1_3(br);
        }

        /// <summary>
        /// Writes one line per scalar and, for each collection, a count line followed by one
        /// indented line per entry. Processes show only their name, and a null ErrorMessage prints
        /// as empty text.
        /// </summary>
        protected override void OnDump(System.Text.StringBuilder sb, int indent = 0)
        {
            base.OnDump(sb, indent);

            var ind = GetIndent(indent);

            sb.AppendLine($"{ind}IsValid: {IsValid}");
            sb.AppendLine($"{ind}ErrorMessage: {ErrorMessage}");
            sb.AppendLine($"{ind}SourceName: {SourceName}");
            sb.AppendLine($"{ind}Host: {Host}");
            sb.AppendLine($"{ind}Port: {Port}");
            sb.AppendLine($"{ind}Time: {Time}");
            sb.AppendLine($"{ind}OsName: {OsName}");
            sb.AppendLine($"{ind}OsVersion: {OsVersion}");
            sb.AppendLine($"{ind}Cpu: {Cpu}");
            sb.AppendLine($"{ind}CpuPC: {CpuPC}");
            sb.AppendLine($"{ind}MemoryMb: {MemoryMb}");
            sb.AppendLine($"{ind}AvailablePhysicalMemoryMb: {AvailablePhysicalMemoryMb}");
            sb.AppendLine($"{ind}AvailableVirtualMemoryMb: {AvailableVirtualMemoryMb}");
            sb.AppendLine($"{ind}TotalPhysicalMemoryMb: {TotalPhysicalMemoryMb}");
            sb.AppendLine($"{ind}TotalVirtualMemoryMb: {TotalVirtualMemoryMb}");
            sb.AppendLine($"{ind}DisksFreePercent: {DisksFreePercent.Count}");

            foreach (var pair in DisksFreePercent)
            {
                sb.AppendLine($"{ind} {pair.Item1} - {pair.Item2}");
            }
            sb.AppendLine($"{ind}Processes: {Processes.Count}");

            foreach (var pi in Processes)
            {
                sb.AppendLine($"{ind} {pi.ProcessName} ...");
            }

            sb.AppendLine($"{ind}SqlServerVersion: {SqlServerVersion}");
            sb.AppendLine($"{ind}DbDataSizes: {DbDataSizes.Count}");

            foreach (var pair in DbDataSizes)
            {
                sb.AppendLine($"{ind} {pair.Key} - {pair.Value}");
            }
            sb.AppendLine($"{ind}DbLogSizes: {DbLogSizes.Count}");

            foreach (var pair in DbLogSizes)
            {
                sb.AppendLine($"{ind} {pair.Key} - {pair.Value}");
            }
            sb.AppendLine($"{ind}DbMaxSizes: {DbMaxSizes.Count}");

            foreach (var pair in DbMaxSizes)
            {
                sb.AppendLine($"{ind} {pair.Key} - {pair.Value}");
            }
            sb.AppendLine($"{ind}DbRemainingSpace: {DbRemainingSpace.Count}");

            foreach (var pair in DbRemainingSpace)
            {
                sb.AppendLine($"{ind} {pair.Key} - {pair.Value}");
            }
        }
    }
}
