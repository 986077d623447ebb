/*
 * Keeps a table that maps names to sizes in megabytes. It offers lookup, text dumps and a binary
 * layout of a count followed by name/value pairs. Update swaps in a new dictionary and raises
 * PropertyChanged for Data, while Add and deserialization change the current dictionary in place
 * and raise nothing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GALVETIX.Health.Utility.Serialization;
using System.Runtime.CompilerServices;
using System.IO;
using System.ComponentModel;

namespace GALVETIX.Health.Model
{
    public class DatabaseSizesMb : SerializeBin, INotifyPropertyChanged
    {
        /// <summary>
        /// SetField compares dictionaries by reference, so every Update raises PropertyChanged
        /// because it always assigns a new instance.
        /// </summary>
        public Dictionary<string, double> Data
        {
            get { return m_data; }
            private set { this.SetField(ref m_data, value); }
        }

        private Dictionary<string, double> m_data = new Dictionary<string, double>();

        public DatabaseSizesMb() { }

        public DatabaseSizesMb(BinaryReader r)
        {
            Deserialize(r);
        }

        public IEnumerable<string> GetNames()
        {
            return Data.Keys;
        }

        /// <summary>
        /// A missing name yields NaN rather than throwing; for example, GetValue("x") on an empty
        /// table returns NaN.
        /// </summary>
        public double GetValue(string name)
        {
            if (Data.ContainsKey(name)) return Data[name];
            return double.NaN;
        }

        /// <summary>
        /// The value is stored as it is in this megabyte table.
        /// </summary>
        public void Add(string db, double sizeMb)
        {
            // Dictionary.Add throws on a null or duplicate name, and this also happens during
            // deserialization if the stream repeats a name.
            Data.Add(db, sizeMb);
        }

        public void Update(DatabaseSizesMb other)
        {
            // The table is copied into a new dictionary, so later Adds to either object leave the
            // other unchanged.
            Data = new Dictionary<string, double>(other.Data);
        }

        public string Dump()
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, double> kvp in Data)
            {
                sb.AppendLine($"{kvp.Key}: {kvp.Value}");
            }
            return sb.ToString();
        }

        public string DumpInline()
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, double> kvp in Data)
            {
                sb.Append($"{kvp.Key}: {kvp.Value} ");
            }
            string str = sb.ToString();
            // An empty table gives "<Empty>"; otherwise each pair is followed by a space, e.g. "a:
            // 1.5 b: 2 ".
            if (string.IsNullOrWhiteSpace(str)) str = "<Empty>";
            return str;
        }

        public override string ToString()
        {
            return DumpInline();
        }

        #region SerializeBin

        protected override Version GetVersion()
        {
            return new Version(1, 0);
        }

        protected override void OnSerialize(BinaryWriter w)
        {
            // The layout is an Int32 count, then for each entry a length-prefixed string and an
            // 8-byte double; DeserializeV1 reads the same layout back.
            w.Write(Data.Count);
            foreach (KeyValuePair<string, double> pair in Data)
            {
                w.Write(pair.Key);
                w.Write(pair.Value);
            }
        }

        protected override void OnDeserialize(BinaryReader r, Version v)
        {
            // The table is cleared first so the read data replaces the old entries instead of
            // merging with them; a major version other than 1 leaves it empty.
            Data.Clear();
            if (v.Major == 1) DeserializeV1(r);
        }

        private void DeserializeV1(BinaryReader r)
        {
            int count = r.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                Add(r.ReadString(), r.ReadDouble());
            }
        }

        #endregion

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // When the value is equal, nothing changes and no event fires.
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        #endregion
    }

}
