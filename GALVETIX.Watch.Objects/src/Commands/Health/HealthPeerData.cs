/*
 * Holds the health state of one peer as observable properties, so each change through SetField
 * raises PropertyChanged. State arrives in three ways: the value constructor, the BinaryReader
 * constructor through Deserialize, and the copy constructor through Update, which merges another
 * instance into this one. The main-server collection is guarded by MainServersLock, which Update,
 * Serialize and Deserialize take through LockManager.Lock while touching it. Serialize and
 * Deserialize must stay field-for-field in step, with a boolean presence flag before each part
 * that may be null.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using GALVETIX.Health.Model;
using GALVETIX.Health.Model.Config;
using GALVETIX.Lock;
using GALVETIX.Shared.Common;
using GALVETIX.Watch.Objects.Rest.Data.Parts;

namespace GALVETIX.Watch.Objects.Commands.Health
{
    public class HealthPeerData : ISerializableObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields for the observable properties below; every shown write goes through a
        /// property setter, so changes raise PropertyChanged.
        /// </summary>
        private HealthData m_data;
        private ConnectionStatus m_healthClientConnectionStatus;
        private bool m_enabled;
        private bool m_isRedundant;
        private bool m_isActive;
        private bool m_isWorking;
        private ProductType m_product;
        private Version m_buildVersion;
        private ObservableCollection<MainServerInfo> m_mainServers;

        public HealthData Data
        {
            get => m_data;
            set => SetField(ref m_data, value);
        }

        public ConnectionStatus HealthClientConnectionStatus
        {
            get => m_healthClientConnectionStatus;
            set => SetField(ref m_healthClientConnectionStatus, value);
        }

        public bool Enabled
        {
            get => m_enabled;
            set => SetField(ref m_enabled, value);
        }

        public bool IsRedundant
        {
            get => m_isRedundant;
            set => SetField(ref m_isRedundant, value);
        }

        public bool IsActive
        {
            get => m_isActive;
            set => SetField(ref m_isActive, value);
        }

        public bool IsWorking
        {
            get => m_isWorking;
            set => SetField(ref m_isWorking, value);
        }

        public ProductType Product
        {
            get => m_product;
            set => SetField(ref m_product, value);
        }

        public Version BuildVersion
        {
            get => m_buildVersion;
            set => SetField(ref m_buildVersion, value);
        }

        public ObservableCollection<MainServerInfo> MainServers
        {
            get => m_mainServers;
            set => SetField(ref m_mainServers, value);
        }

        /// <summary>
        /// Per-instance lock for MainServers; it is get-only, so the same object guards the
        /// collection even when MainServers itself is replaced.
        /// </summary>
        public object MainServersLock { get; } = new object();

        public HealthPeerData()
        {
        }

        /// <summary>
        /// Each assignment goes through a setter, so PropertyChanged fires for every value that
        /// differs from its default; a null mainServers leaves MainServers null.
        /// </summary>
        public HealthPeerData(
            HealthData data,
            ConnectionStatus state,
            ProductType type,
            Version version,
            bool enabled,
            bool isRedundant,
            bool isActive,
            bool isWorking,
            List<MainServerInfo> mainServers)
        {
            Data = data;
            HealthClientConnectionStatus = state;
            Product = type;
            BuildVersion = version;
            Enabled = enabled;
            IsRedundant = isRedundant;
            IsActive = isActive;
            IsWorking = isWorking;
            if (mainServers != null)
            {
                using (LockManager.Lock(MainServersLock))
                {
                    MainServers = new ObservableCollection<MainServerInfo>(mainServers);

                    // When any entry has Number 0, every entry is incremented, so numbers 0, 1, 2
                    // become 1, 2, 3; a list with no zero is kept as it is.
                    if (MainServers.Any(x => x.Number == 0)) // old style, from lagacy health server
                    {
                        foreach (var v in MainServers)
                        {
                            ++v.Number;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The reader must be positioned at data written by Serialize.
        /// </summary>
        public HealthPeerData(BinaryReader reader)
        {
            Deserialize(reader);
        }

        /// <summary>
        /// Data starts null here, so Update creates a new HealthData from the source's, and
        /// MainServers becomes a new collection holding the source's items.
        /// </summary>
        public HealthPeerData(HealthPeerData otherHealth)
        {
            Update(otherHealth);
        }

        /// <summary>
        /// Keeps existing objects where it can: Data is updated in place when both sides have one,
        /// and MainServers is cleared and refilled rather than replaced, so bindings to the
        /// existing collection see Reset and Add notifications.
        /// </summary>
        public void Update(HealthPeerData sourceHealth)
        {
            if (sourceHealth.Data == null)
            {
                Data = null;
            }
            else if (Data == null)
            {
                Data = new HealthData(sourceHealth.Data);
            }
            else
            {
                Data.Update(sourceHealth.Data);
            }

            HealthClientConnectionStatus = sourceHealth.HealthClientConnectionStatus;
            Enabled = sourceHealth.Enabled;
            IsRedundant = sourceHealth.IsRedundant;
            IsActive = sourceHealth.IsActive;
            IsWorking = sourceHealth.IsWorking;
            Product = sourceHealth.Product;
            BuildVersion = sourceHealth.BuildVersion;

            // The source list is copied under the source's lock, and that lock is released before
            // this instance's lock is taken, so the two locks are never held together and two
            // peers updating from each other cannot deadlock on the pair.
            List<MainServerInfo> safeCopy = null;
            using (LockManager.Lock(sourceHealth.MainServersLock))
            {
                if (sourceHealth.MainServers != null)
                {
                    safeCopy = sourceHealth.MainServers.ToList();
                }
            }

            using (LockManager.Lock(MainServersLock))
            {
                // A source with no collection sets this one to null rather than emptying it.
                if (safeCopy == null)
                {
                    MainServers = null;
                    // Returning here ends the method while the own lock is released by the
                    // using block.
                    return;
                }

                if (MainServers == null)
                {
                    MainServers = new ObservableCollection<MainServerInfo>();
                }

                // update to safe copy
                MainServers.Clear();
                foreach (var ms in safeCopy)
                {
                    MainServers.Add(ms);
                }
            }
        }

        /// <summary>
        /// Writes, in order: presence flag and HealthData, connection status and product as ints,
        /// presence flag and four version parts, the four booleans, then a presence flag, count and
        /// entries for the main servers.
        /// </summary>
        public void Serialize(BinaryWriter writer)
        {
            writer.Write(Data != null);
            Data?.Serialize(writer);
            writer.Write((int)HealthClientConnectionStatus);
            writer.Write((int)Product);

            writer.Write(BuildVersion != null);
            if (BuildVersion != null)
            {
                // All four parts are written, so a Version with unset Build or Revision carries
                // -1, which Deserialize maps back to a Version with fewer parts.
                writer.Write(BuildVersion.Major);
                writer.Write(BuildVersion.Minor);
                writer.Write(BuildVersion.Build);
                writer.Write(BuildVersion.Revision);
            }

            writer.Write(Enabled);
            writer.Write(IsRedundant);
            writer.Write(IsActive);
            writer.Write(IsWorking);

            // Holding the lock while writing keeps the count written equal to the number of
            // entries enumerated after it.
            using (LockManager.Lock(MainServersLock))
            {
                writer.Write(MainServers != null);
                if (MainServers != null)
                {
                    writer.Write(MainServers.Count);
                    foreach (var v in MainServers)
                    {
                        writer.Write(v.Used);
                        writer.Write(v.Number);
                        // Hostname gets its own presence flag because BinaryWriter.Write(string)
                        // throws on null.
                        writer.Write(v.Hostname != null);
                        if (v.Hostname != null)
                        {
                            writer.Write(v.Hostname);
                        }

                        writer.Write(v.Port);
                    }
                }
            }
        }

        /// <summary>
        /// A false presence flag leaves the matching property as it was instead of setting it to
        /// null, so on a reused instance the old Data, BuildVersion or MainServers survive.
        /// </summary>
        public void Deserialize(BinaryReader reader)
        {
            if (reader.ReadBoolean())
            {
                Data = new HealthData(reader);
            }

            HealthClientConnectionStatus = (ConnectionStatus)reader.ReadInt32();
            Product = (ProductType)reader.ReadInt32();

            if (reader.ReadBoolean())
            {
                var major = reader.ReadInt32();
                var minor = reader.ReadInt32();
                var build = reader.ReadInt32();
                var revision = reader.ReadInt32();
                // Parts read as 2, 1, -1, -1 give Version(2, 1); 2, 1, 5, -1 give Version(2, 1,
                // 5); four non-negative parts give the four-part form.
                BuildVersion = build < 0
                    ? new Version(major, minor)
                    : revision < 0
                        ? new Version(major, minor, build)
                        : new Version(major, minor, build, revision);
            }

            Enabled = reader.ReadBoolean();
            IsRedundant = reader.ReadBoolean();
            IsActive = reader.ReadBoolean();
            IsWorking = reader.ReadBoolean();

            if (reader.ReadBoolean())
            {
                var serverItemList = new List<MainServerInfo>();
                var count = reader.ReadInt32();
                for (var i = 0; i < count; ++i)
                {
                    var used = reader.ReadBoolean();
                    var number = reader.ReadInt32();
                    string host = null;
                    if (reader.ReadBoolean())
                    {
                        host = reader.ReadString();
                    }

                    var port = reader.ReadInt32();
                    // The first argument is always Guid.Empty, and numbers are taken as read,
                    // without the zero-to-one adjustment the value constructor makes.
                    serverItemList.Add(new MainServerInfo(Guid.Empty, used, number, host, port));
                }

                using (LockManager.Lock(MainServersLock))
                {
                    MainServers = new ObservableCollection<MainServerInfo>(serverItemList);
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Stores value and raises PropertyChanged under the caller's property name only when it
        /// differs by the type's default equality, returning whether it changed; Version compares
        /// by value, while the collection compares by reference.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }

            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }
    }
}
