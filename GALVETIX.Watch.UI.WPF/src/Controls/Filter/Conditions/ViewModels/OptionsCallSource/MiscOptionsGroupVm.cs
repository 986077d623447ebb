/*
 * Groups two filter sub-editors, the call-source option and the RCM visibility option, under one
 * expandable item, and forwards BeginEdit, EndEdit and RollBackEdit to whichever of them is not
 * null. Two local switches, ShowmOptionsCallSource and ShowRcmMessages, decide whether each
 * sub-editor's active flag counts toward the summary. UpdateInfo recomputes that count into Info
 * and IsAllSelected after each switch change and after rollback. It also keeps a two-character
 * snapshot of the sub-editors' flags and raises a value-changed notification only when that
 * snapshot differs from the previous one.
 */
using GALVETIX.Watch.UI.WPF.Controls.ExpandableCurvedComboBox;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.ShowRCM;
using GALVETIX.Watch.UI.WPF.Properties;

namespace GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.OptionsCallSource
{
    /// <summary>
    /// Группа отображения радиостанций по роли вызова.
    /// </summary>
    public class MiscOptionsGroupVm : ExpandableItemVm
    {
        /// <summary>
        /// Last flag snapshot built by UpdateInfo; it starts null, so the first UpdateInfo, run
        /// from the constructor, raises the value-changed notification.
        /// </summary>
        private string m_selectedValues;
        public MiscOptionsGroupVm(OptionsCallSourceVm oVm, ShowRcmVm rcmVm)
            : base(()=>Resources.Instance.txtMiscOptions, null)
        {
            OptionsCallSourceVm = oVm;
            RcmShowVm = rcmVm;
            // Both switches are still false here, so the count is 0 and the item starts with
            // IsAllSelected true and Info "0".
            UpdateInfo();
        }

        public OptionsCallSourceVm OptionsCallSourceVm { get; }

        public ShowRcmVm RcmShowVm { get; }

        private bool m_showOptionsCallSource;
        public bool ShowmOptionsCallSource
        {
            get { return m_showOptionsCallSource; }
            set
            {
                // The equality guard skips both the notification and the summary recount when the
                // value is unchanged.
                if (value == m_showOptionsCallSource) return;
                m_showOptionsCallSource = value;
                OnPropertyChanged("ShowmOptionsCallSource");
                // Recount, because this switch decides whether the call-source flag contributes to
                // Info.
                UpdateInfo();
            }
        }

        private bool m_showRcmMessages;
        public bool ShowRcmMessages
        {
            get { return m_showRcmMessages; }
            set
            {
                if (value == m_showRcmMessages) return;
                m_showRcmMessages = value;
                OnPropertyChanged("ShowRcmMessages");
                UpdateInfo();
            }
        }

        public override void BeginEdit()
        {
            OptionsCallSourceVm?.BeginEdit();
            RcmShowVm?.BeginEdit();
        }

        public override void EndEdit()
        {
            OptionsCallSourceVm?.EndEdit();
            RcmShowVm?.EndEdit();
        }

        public override void RollBackEdit()
        {
            OptionsCallSourceVm?.RollBackEdit();
            RcmShowVm?.RollBackEdit();

            // Rollback can restore different flags in the sub-editors, so the summary and snapshot
            // are recomputed; BeginEdit and EndEdit do not recompute them.
            this.UpdateInfo();
        }

        public override bool HasChanged()
        {
            // A null sub-editor counts as unchanged; the result is true if either non-null one
            // reports a change.
            return (OptionsCallSourceVm != null && OptionsCallSourceVm.HasChanged()) ||
                   (RcmShowVm != null && RcmShowVm.HasChanged());
        }

        public override void UpdateInfo()
        {
            var count = 0;

            // Example: ShowmOptionsCallSource true with ShowOnlyCallsReceivedFromRadio true, and
            // ShowRcmMessages true with Hide false, gives count 1, Info "1" and IsAllSelected
            // false.
            if (ShowmOptionsCallSource &&
                OptionsCallSourceVm != null && OptionsCallSourceVm.ShowOnlyCallsReceivedFromRadio)
            {
                count++;
            }

            if (ShowRcmMessages &&
                RcmShowVm != null && RcmShowVm.Hide) count++;

            IsAllSelected = count == 0;
            Info = count.ToString();

            // The snapshot ignores the two switches and reads only the sub-editors' flags, with a
            // null sub-editor read as "0"; for example, radio-only on and Hide off gives "10".
            var currentValues = string.Format( "{0}{1}", OptionsCallSourceVm?.ShowOnlyCallsReceivedFromRadio ?? false ? "1" : "0",
                                                         RcmShowVm?.Hide ?? false ? "1" : "0");

            if (currentValues != m_selectedValues)
            {
                OnValueChanged("UpdateInfo");
            }

            // Stored after the comparison so that the next call compares against this state.
            m_selectedValues = currentValues;
        }


        public override bool Equals(object o)
        {
            var model = o as MiscOptionsGroupVm;

            if (model == null)
            {
                return (false);
            }

            // Equality is decided by the two sub-editors' own Equals; the switches and the
            // snapshot take no part.
            return this.OptionsCallSourceVm.Equals(model.OptionsCallSourceVm) &&
                   this.RcmShowVm.Equals(model.RcmShowVm);

        }
    }
}
