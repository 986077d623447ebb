/*
 * Model types built from version-tagged wire messages: process counters with their threads,
 * redundancy state, thread details and the summary of a client connection test. Each conversion
 * switches on the protocol version the message was parsed from. Fields are copied only for the
 * versions listed; for any other version the object keeps its defaults. ProcessInfo converts each
 * thread with its own version, and Redundancy converts each main-server entry the same way.
 */
using GALVETIX.Health.Transport.Network.Messages;
using GALVETIX.Health.Transport.Network.Messages.Config;
using GALVETIX.Health.Transport.Network.Messages.Subscriptions.HealthData;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;

namespace GALVETIX.Health.Model
{
    /// <summary>
    /// Most setters are internal, so outside this assembly an instance acts as a snapshot; only
    /// ContextSwitches, NumberOfThreads and ThreadInfoList have public setters.
    /// </summary>
    public class ProcessInfo
    {
        public int ProcessId { get; internal set; }
        public int SessionId { get; internal set; }
        public long PoolPagedBytes { get; internal set; }
        public long PoolNonPagedBytes { get; internal set; }
        public long VirtualBytes { get; internal set; }
        public long VirtualBytesPeak { get; internal set; }
        public long WorkingSetPeak { get; internal set; }
        public long WorkingSet { get; internal set; }
        public long PageFileBytesPeak { get; internal set; }
        public long PageFileBytes { get; internal set; }
        public long PrivateBytes { get; internal set; }
        public int BasePriority { get; internal set; }
        public string ProcessName { get; internal set; }
        public long WorkingSetPrivateSize { get; internal set; }
        /// <summary>
        /// Megabytes with one decimal: 11,010,048 bytes / 1024 / 1024 gives 10.5.
        /// </summary>
        public double WorkingSetPrivateSizeMb => BytesToMbs(WorkingSetPrivateSize);

        /// <summary>Gets or sets the context switches.</summary>
        /// <value>The context switches.</value>
        public UInt32 ContextSwitches { get; set; }

        /// <summary>Gets or sets the number of threads.</summary>
        /// <value>The number of threads.</value>
        public UInt32 NumberOfThreads { get; set; }




        /// <summary>
        /// Starts empty rather than null, so default-constructed or unconverted instances can be
        /// iterated.
        /// </summary>
        public List<ThreadInfo> ThreadInfoList { get; set; } = new List<ThreadInfo>();


        /// <summary>Initializes a new instance of the <see cref="ProcessInfo"/> class.</summary>
        public ProcessInfo()
        {

        }

        /// <summary>Initializes a new instance of the <see cref="ProcessInfo"/> class.</summary>
        /// <param name="d">The d.</param>
        /// <param name="version">The version.</param>
        public ProcessInfo(Transport.Network.Messages.Subscriptions.HealthData.ProcessInfo d, Version version)
        {
            // Versions 1.0 to 1.4 share one layout. For any other version, such as 1.5 or 2.0,
            // every property keeps its default and the thread list stays empty.
            switch (version.Major)
            {
                case 1:
                    switch (version.Minor)
                    {
                        case 0:
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                            InitFrom1_0(d, version);
                            break;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Restores an instance from what Serialize wrote.
        /// </summary>
        public ProcessInfo(BinaryReader br)
        {
            Deserialize(br);
        }

        /// <summary>Initializes from1 0.</summary>
        /// <param name="d">The d.</param>
        /// <param name="version">The version.</param>
        void InitFrom1_0(Transport.Network.Messages.Subscriptions.HealthData.ProcessInfo d, Version version)
        {

            this.ProcessId = d.ProcessId;
            this.SessionId = d.SessionId;
            this.PoolPagedBytes = d.PoolPagedBytes;
            this.PoolNonPagedBytes = d.PoolNonPagedBytes;
            this.VirtualBytes = d.VirtualBytes;
            this.VirtualBytesPeak = d.VirtualBytesPeak;
            this.WorkingSetPeak = d.WorkingSetPeak;
            this.WorkingSet = d.WorkingSet;
            this.PageFileBytesPeak = d.PageFileBytesPeak;
            this.PageFileBytes = d.PageFileBytes;
            this.PrivateBytes = d.PrivateBytes;
            this.BasePriority = d.BasePriority;
            this.ProcessName = d.ProcessName;
            this.WorkingSetPrivateSize = d.WorkingSetPrivateSize;
            this.ContextSwitches = d.ContextSwitches;
            this.NumberOfThreads = d.NumberOfThreads;

            // Recreated with the source count as capacity; each thread is converted with the same
            // version as the process.
            this.ThreadInfoList = new List<ThreadInfo>(d.ThreadInfoList.Count);
            foreach (var ti in d.ThreadInfoList)
                this.ThreadInfoList.Add(new ThreadInfo(ti, version));

        }

        public override string ToString()
        {
            return ProcessName;
        }

        static double BytesToMbs(long bytes)
        {
            // Casting to double first avoids integer division, which would turn anything under 1
            // MB into 0; 524,288 bytes gives 0.5.
            return Math.Round((double)bytes / 1024 / 1024, 1);
        }

        /// <summary>
        /// Writes only ProcessId as a four-byte Int32, and Deserialize reads exactly that back, so
        /// the two must change together and keep the same field order.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(this.ProcessId);
        }

        public void Deserialize(BinaryReader br)
        {
            this.ProcessId = br.ReadInt32();
        }
    }

    /// <summary>
    /// Redundancy state as delivered through HealthClient's RedundancyEvent.
    /// </summary>
    public class Redundancy
    {
        public bool IsRedundancy; //default(IsRedundancy)=False   use for backward compatibility
        public bool IsActive;
        public bool IsWorking;
        public List<Health.Model.Config.MainServerInfo> MainServers; //default(MainServers)=null   use for backward compatibility

        /// <summary>Initializes a new instance of the <see cref="Redundancy"/> class.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="dataParsedFrom">The data parsed from.</param>
        public Redundancy(Transport.Network.Messages.Subscriptions.Redundancy.EventRedundancy data, Version dataParsedFrom)
        {
            // Only versions 1.2 to 1.4 are copied; older or newer versions leave every flag false
            // and MainServers null.
            switch (dataParsedFrom.Major)
            {
                case 1:
                    switch (dataParsedFrom.Minor)
                    {
                        case 2:
                        case 3:
                        case 4:
                            InitFrom1_2(data, dataParsedFrom);
                            break;
                    }
                    break;
                default:
                    break;
            }
        }

        void InitFrom1_2(Transport.Network.Messages.Subscriptions.Redundancy.EventRedundancy data, Version dataParsedFrom)
        {
            this.IsRedundancy = data.IsRedundancy;
            this.IsActive = data.IsActive;
            this.IsWorking = data.IsWorking;
            // A null list in the message stays null here rather than becoming empty, so readers
            // must check for null.
            if (data.MainServers != null)
            {
                this.MainServers = new List<Config.MainServerInfo>(data.MainServers.Count);
                foreach (Transport.Network.Messages.Config.MainServerInfo i in data.MainServers)
                {
                    this.MainServers.Add(new Config.MainServerInfo(i, dataParsedFrom));
                }
            }
        }
    }

    /// <summary>
    /// Details of one thread within a ProcessInfo, held in public mutable fields.
    /// </summary>
    public class ThreadInfo
    {
        public int _processId; // Identifies the hosting process for this thread.
                               // For consistency sake, please retain the
                               // curious type mangling that win2k performs
                               // on thread IDs
        public UInt64 _threadId; // Specifies the ID of this thread.
        public int _basePriority;
        // Specifies the base priority of this thread.
        public int _currentPriority;
        // Specifies the current priority of this thread
        public IntPtr _startAddress;
        public System.Diagnostics.ThreadState _threadState; // Specifies the current thread state
        public System.Diagnostics.ThreadWaitReason _threadWaitReason; // Specifies the reason for entering the current state

        public ThreadInfo()
        {

        }

        /// <summary>Initializes a new instance of the <see cref="ThreadInfo"/> class.
        /// </summary>
        /// <param name="d">The d.</param>
        /// <param name="version">The version.</param>
        public ThreadInfo(Transport.Network.Messages.Subscriptions.HealthData.ThreadInfo d, Version version)
        {
            // Versions 1.0 to 1.4 are copied; any other version leaves every field at its default.
            switch (version.Major)
            {
                case 1:
                    switch (version.Minor)
                    {
                        case 0:
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                            InitFrom1_0(d, version);
                            break;
                    }
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// _startAddress and ContextSwitches are not assigned by this conversion and keep their
        /// defaults, IntPtr.Zero and 0.
        /// </summary>
        void InitFrom1_0(Transport.Network.Messages.Subscriptions.HealthData.ThreadInfo d, Version version)
        {
            this._processId = d._processId;
            this._threadId = d._threadId;
            this._basePriority = d._basePriority;
            this._currentPriority = d._currentPriority;
            this._threadState = d._threadState;
            this._threadWaitReason = d._threadWaitReason;
        }

        /// <summary>Gets or sets the context switches.</summary>
        /// <value>The context switches.</value>
        public UInt32 ContextSwitches { get; set; }

    }

    /// <summary>
    /// Filled by HealthClient.Test. RedundancyConfig is set only when the server reports redundancy
    /// support, and SelectedVersion is the client's selected protocol version.
    /// </summary>
    public class ClientTestResult
    {
        public Version MinSupportedVersion;
        public Version MaxSupportedVersion;
        public Version SelectedVersion;
        public Version BuildVersion;
        public Config.ProductType? ProductType;
        public string AppName;
        public string InstanceName;
        public bool SupportsRedundancy;
        public Config.RedundancyConfig RedundancyConfig;
        public List<Config.System> Systems;
        public List<Config.RemoteAgent> RemoteAgents;

        public ClientTestResult()
        {

        }
    }
}
