/*
 * Bindable description of one radio: its id and alias, its site, its group ids, its device type,
 * and an optional group it is listed under. It can be built from raw values, copied from another
 * instance under a given group, or made from the dashboard command object with aliases looked up
 * by id. Every property except RadioId raises PropertyChanged through SetField, and only when the
 * value actually changes.
 */
namespace GALVETIX.Watch.UI.WPF.Controls.TreeMap
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using Objects.Commands.Dashboard;

    public class RadioInfo : INotifyPropertyChanged
    {
        #region constructors

        /// <summary>
        /// GroupFrom defaults to null, and GroupFromAlias is not set here.
        /// </summary>
        public RadioInfo(int radioId, string radioAlias, int siteId, string siteAlias, DeviceType type, List<int> groups, int? groupFrom = null)
        {
            RadioId = radioId;
            RadioAlias = radioAlias;
            SiteId = siteId;
            SiteAlias = siteAlias;
            Groups = groups;
            GroupFrom = groupFrom;
            DeviceType = type;
        }

        /// <summary>
        /// Copies the radio and site data, but takes GroupFrom and GroupFromAlias from the
        /// arguments. Groups refers to the same list as src, so changes to the list show in both.
        /// </summary>
        public RadioInfo(RadioInfo src, int groupKey, string groupFromAlias)
        {
            RadioId = src.RadioId;
            RadioAlias = src.RadioAlias;
            SiteId = src.SiteId;
            SiteAlias = src.SiteAlias;
            Groups = src.Groups;
            GroupFrom = groupKey;
            GroupFromAlias = groupFromAlias;
            DeviceType = src.DeviceType;
        }

        #endregion

        #region properties

        /// <summary>
        /// Plain auto-property, so changes to RadioId raise no notification.
        /// </summary>
        public int RadioId { get; set; }

        private int m_siteId;
        public int SiteId
        {
            get => m_siteId;
            set => SetField(ref m_siteId, value);
        }

        private string m_siteAlias;
        public string SiteAlias
        {
            get => m_siteAlias;
            set => SetField(ref m_siteAlias, value);
        }

        private string m_radioAlias;
        public string RadioAlias
        {
            get => m_radioAlias;
            set => SetField(ref m_radioAlias, value);
        }

        private List<int> m_groups;
        /// <summary>
        /// The default comparer compares lists by reference, so an event fires only when a
        /// different list is assigned. Adding or removing items raises nothing.
        /// </summary>
        public List<int> Groups
        {
            get => m_groups;
            set => SetField(ref m_groups, value);
        }

        private int? m_groupFrom;
        public int? GroupFrom
        {
            get => m_groupFrom;
            set => SetField(ref m_groupFrom, value);
        }

        private string m_groupFromAlias;
        public string GroupFromAlias
        {
            get => m_groupFromAlias;
            set => SetField(ref m_groupFromAlias, value);
        }

        private DeviceType m_deviceType;
        public DeviceType DeviceType
        {
            get => m_deviceType;
            set => SetField(ref m_deviceType, value);
        }

        #endregion

        #region INotifyPropertyChanged members

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Returns false and raises nothing when the new value equals the old one. The property
        /// name comes from the calling setter through CallerMemberName.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        #endregion

        /// <summary>
        /// An alias stays null when its dictionary has no entry for the id. GroupFrom stays null
        /// here.
        /// </summary>
        public RadioInfo(Objects.Commands.Dashboard.RadioInfo ri, Dictionary<int, string> radioAliases, Dictionary<int, string> siteAliases)
        {
            RadioId = ri.RadioId;
            SiteId = ri.SiteId;
            Groups = ri.Groups;
            if(radioAliases.TryGetValue(ri.RadioId, out string radioAlias))
                RadioAlias = radioAlias;
            if(siteAliases.TryGetValue(ri.SiteId, out string siteAlias))
                SiteAlias = siteAlias;
            DeviceType = ri.DeviceType;
        }
    }
}
