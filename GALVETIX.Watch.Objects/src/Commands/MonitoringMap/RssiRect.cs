/*
 * Holds one cell of averaged signal strength at a latitude and longitude, together with its sample
 * count, in the fixed-size binary form that MonitoringMapElementResponse uses. Address and
 * IsLoadingAddress raise PropertyChanged when they change, so a bound view can follow the address
 * lookup. The other members raise no notification.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace GALVETIX.Watch.Objects.Commands.MonitoringMap
{
    public class RssiRect : INotifyPropertyChanged
    {
        public double Latitude;
        public double Longitude;

        public double AvgRssi { get; set; }
        public int Count { get; set; } = 0;

        private string m_address = null;
        public string Address { get => m_address;
            set => SetField(ref m_address, value); }

        private bool m_isLoadingAddress = false;
        public bool IsLoadingAddress { get => m_isLoadingAddress;
            set => SetField(ref m_isLoadingAddress, value); }

        /// <summary>
        /// These last-rectangle fields are not serialized, so they start at zero or false on a
        /// deserialized instance.
        /// </summary>
        public bool HasLastRect;
        public double LastX = 0;
        public double LastY = 0;
        public double LastWidth = 0;
        public double LastHeight = 0;

        public RssiRect(double latitude, double longitude, double avgRssi, int count)
        {
            Latitude = latitude;
            Longitude = longitude;
            AvgRssi = avgRssi;
            Count = count;
        }

        public RssiRect(BinaryReader reader)
        {
            OnDeserialize(reader);
        }

        public RssiRect() { }

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected bool SetField<T>(ref T field, T value,
            [CallerMemberName] string propertyName = null)
        {
            // Returns false without notifying when the value is equal by the default comparer.
            // Otherwise it stores the value and raises PropertyChanged for the calling property.
            if (System.Collections.Generic.EqualityComparer<T>.Default.Equals(field, value))
                return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        #endregion

        #region ISerializable

        public void OnSerialize(BinaryWriter writer)
        {
            // Writes 28 bytes: three doubles, then a 32-bit count. OnDeserialize reads them back
            // in the same order.
            writer.Write(Latitude);
            writer.Write(Longitude);
            writer.Write(AvgRssi);
            writer.Write(Count);
        }

        public void OnDeserialize(BinaryReader reader)
        {
            Latitude = reader.ReadDouble();
            Longitude = reader.ReadDouble();
            AvgRssi = reader.ReadDouble();
            Count = reader.ReadInt32();
        }

        public override string ToString()
        {
            // For latitude 1.5, longitude 2.5, average -70 and count 4 this gives "RssiRect: La1.5
            // Lo2.5 -70(4)", with numbers formatted in the current culture.
            return $"{nameof(RssiRect)}: La{Latitude} Lo{Longitude} {AvgRssi}({Count})";
        }

        #endregion
    }
}
