/*
 * Edits a FilterConfig's ordered list of party rules for a WPF view. The constructor copies the
 * config's flags and builds one PartyRuleRow per config part, sorted by priority. Commands add,
 * edit, delete and reorder rows. Add and edit open a separate window around a CallParty, and
 * ModelOnApply handles its Apply event to update or insert a row and close that window. Additions
 * and deletions go straight into the wrapped config, while row order and the Used flag are written
 * back only when RefreshDataSource is called. RuleCriterions is rebuilt after each change, and a
 * static overload builds the same list from a config alone.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Shared.Status;
using GALVETIX.Shared.Status.RuleFilter;
using GALVETIX.Watch.UI.WPF.Services;
using GALVETIX.Watch.WidgetFactory.Controls.Configuration.CallContact;
using GALVETIX.Watch.WidgetFactory.Controls.Configuration.CallContact.ContactType;
using RuleCriterion = GALVETIX.Watch.WidgetFactory.Controls.Configuration.CallContact.RuleFilter.RuleCriterion;
using GALVETIX.Watch.WidgetFactory.Controls.Configuration;
using GALVETIX.Watch.WidgetFactory.Controls.Configuration.CallContact.RuleFilter;
using GALVETIX.Watch.WidgetFactory.Properties.Bindings;

namespace GALVETIX.Watch.WidgetFactory.Widgets.Configuration.ViewModels.Common
{
    public partial class PersistanseRulesVm : INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// The config the rows come from. ModelOnApply and OnDelete change it directly, and
        /// UpdateRuleCriterions reads its criteria and default order.
        /// </summary>
        private FilterConfig m_filterConfig;
        private SystemTypes m_systemType;
        /// <summary>
        /// Holds the open edit form so ModelOnApply can find and close its window; it is reset to
        /// null afterwards.
        /// </summary>
        private ContentControl m_control;
        private ConfigurationWidget m_widget;
        private bool m_used;
        private bool m_isPrivate;
        private bool m_allowInSystem;
        private bool m_allowStoreVoice;
        private bool m_allowStoreData;
        /// <summary>
        /// Backing field of SelectedRow. The edit, delete and move commands act on it and test it
        /// for null in their Can methods.
        /// </summary>
        private PartyRuleRow m_slectedRows;
        private ObservableCollection<PartyRuleRow> m_rows = new ObservableCollection<PartyRuleRow>();
        private ObservableCollection<RuleCriterion> m_ruleCriterions = new ObservableCollection<RuleCriterion>();

        private ICommand m_addSpecifiedCmd;
        private ICommand m_addRangeCmd;
        private ICommand m_editCmd;
        private ICommand m_deleteCmd;
        private ICommand m_upCmd;
        private ICommand m_downCmd;

        #endregion

        #region Properties

        public bool Used
        {
            get => m_used;
            set => SetField(ref m_used, value, nameof(Used));
        }

        public bool IsPrivate
        {
            get => m_isPrivate;
            set => SetField(ref m_isPrivate, value, nameof(IsPrivate));
        }

        public bool AllowInSystem
        {
            get => m_allowInSystem;
            set => SetField(ref m_allowInSystem, value, nameof(AllowInSystem));
        }

        public bool AllowStoreVoice
        {
            get => m_allowStoreVoice;
            set => SetField(ref m_allowStoreVoice, value, nameof(AllowStoreVoice));
        }

        public bool AllowStoreData
        {
            get => m_allowStoreData;
            set => SetField(ref m_allowStoreData, value, nameof(AllowStoreData));
        }

        public ObservableCollection<PartyRuleRow> Rows
        {
            get => m_rows;
            set => SetField(ref m_rows, value, nameof(Rows));
        }

        public PartyRuleRow SelectedRow
        {
            get => m_slectedRows;
            set => SetField(ref m_slectedRows, value, nameof(SelectedRow));
        }

		public ObservableCollection<RuleCriterion> RuleCriterions
		{
			get => m_ruleCriterions;
			set => SetField(ref m_ruleCriterions, value, nameof(RuleCriterions));
		}

        #endregion

        #region ctor

        public PersistanseRulesVm()
        { }

        /// <summary>
        /// m_filterConfig and m_systemType are assigned before RefreshUi, because RefreshUi reads
        /// both to build the rows.
        /// </summary>
        public PersistanseRulesVm(FilterConfig config, bool isPrivate, SystemTypes systemType, ConfigurationWidget widget)
        {
            m_filterConfig = config;
            m_systemType = systemType;
            Used = config.Used;
            IsPrivate = isPrivate;
            // Each of the three flags is true when the config's criteria list contains the
            // matching StoreAll, StoreVoice or StoreData entry.
            AllowInSystem = config.FilterCriteria.Contains(FilterCriteria.StoreAllIfNotInSystem);
            AllowStoreVoice = config.FilterCriteria.Contains(FilterCriteria.StoreVoiceIfNotInSystem);
            AllowStoreData = config.FilterCriteria.Contains(FilterCriteria.StoreDataIfNotInSystem);
            m_widget = widget;

            RefreshUi();
        }

        #endregion

        /// <summary>
        /// Writes the rows back in on-screen order. The config is cleared, each non-default row
        /// gets priority 1, 2, 3 and so on by its position, and the default row, if any, is added
        /// last through AddDefault. Example: rows A, Default, B give A=1, B=2, then Default. A null
        /// config is ignored.
        /// </summary>
        public void RefreshDataSource(FilterConfig config)
        {
            if (config == null)
                return;

            config.Used = Used;

            var defRow = Rows.FirstOrDefault(el => el.IsDefault);
            config.Clear();
            var priority = 1;

            foreach (var row in Rows.Where(el => !el.IsDefault))
            {
                // Each row first pushes its edits into FilterPart, and only then is the priority
                // stamped and the part added.
                row.RefreshDataSource();
                row.FilterPart.Priority = priority;
                config.AddRuleItem(row.FilterPart);
                priority++;
            }
            if (defRow != null)
            {
                defRow.RefreshDataSource();
                config.AddDefault(defRow.FilterPart);
            }
        }

        #region Methods

        /// <summary>
        /// Rebuilds Rows from m_filterConfig.Parts sorted by Priority and subscribes to each row,
        /// so criteria refresh whenever a row changes. A null config leaves Rows empty.
        /// </summary>
        private void RefreshUi()
        {
            if (m_filterConfig == null)
            {
                Rows.Clear();
                return;
            }

            Rows.Clear();

            foreach (var part in m_filterConfig.Parts.OrderBy(x => x.Priority))
            {
                CallParty newParty;
                PartyRuleRow newRow;
                // Retries ranges the factory rejects. A default part whose range throws has its
                // range reset to its party type's own Min..Max and is tried again. A non-default
                // part gets a party with the type's default range, copies the stored range into
                // the party's Id and is marked unused, which keeps it out of the criteria.
                while (true)
                {
                    try
                    {
                        newParty = CallPartyFactory.CreateParty(m_systemType, part.PartyType, part.Range);
                        break;
                    }
                    catch (Exception)
                    {
                        if (part.IsDefault)
                        {
                            var defParty = CallPartyFactory.CreateParty(m_systemType, part.PartyType);
                            part.Range.Update((uint)defParty.Min, (uint)defParty.Max);
                        }
                        else
                        {
                            newParty = CallPartyFactory.CreateParty(m_systemType, part.PartyType);
                            newParty.Id.Update(part.Range);
                            part.Used = false;
                            break;
                        }
                    }
                }
                newRow = new PartyRuleRow(newParty, part);
                newRow.PropertyChanged += RowOnPropertyChanged;
                Rows.Add(newRow);
            }

            this.UpdateRuleCriterions();
        }

        #endregion

        private void RowOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.UpdateRuleCriterions();
        }

        /// <summary>
        /// Opens the add or edit window around the model. Removing Apply before adding it leaves
        /// only one ModelOnApply subscription when the same party is edited again.
        /// </summary>
        private void OpenEditForm(CallParty model)
        {
            model.Apply -= ModelOnApply;
            model.Apply += ModelOnApply;

            ContentControl control = new ContentControl
            {
                Content = model
            };
            // While the control is loaded, the owner of its window is disabled, so the form acts
            // modally; Unloaded enables the owner again.
            control.Loaded += delegate
            {
                var owner = Window.GetWindow(control)?.Owner;
                if (owner != null)
                    owner.IsEnabled = false;
            };

            control.Unloaded += delegate
            {
                var owner = Window.GetWindow(control)?.Owner;
                if (owner != null)
                    owner.IsEnabled = true;
            };

            m_control = control;

            // The window is owned by the window that holds m_widget, and its title binding depends
            // on whether the party is a range.
            Windows.ShowWindow(
                control,
                Windows.WindowType.ADDCALLPARTY,
                control,
                Window.GetWindow(m_widget),
                null,
                null,
                model.IsRange ? new Cfg_AddCallContactRange().ProvideBinding() : new Cfg_AddCallContact().ProvideBinding());
        }

        /// <summary>
        /// Handles Apply from the edit form. A party already shown in Rows only refreshes its row's
        /// range. A new party gets a FilterConfigPart with priority Rows.Count + 1 and the config's
        /// default criteria values, is added to the config and appears at the top of Rows. Example:
        /// with 3 rows the new part gets priority 4, and RefreshDataSource later renumbers it to 1
        /// by its position.
        /// </summary>
        private void ModelOnApply(object sender, EventArgs e)
        {
            if (!(sender is CallParty callInfo))
                return;

            PartyRuleRow row = Rows.ToList().FirstOrDefault(el => el.Party == callInfo);

            if (row != null)
            {
                row.UpdateRange();
            }
            else
            {
                var newPriority = Rows.Count + 1;
                var part = new FilterConfigPart(new Range((uint)callInfo.Min, (uint)callInfo.Max), IsPrivate ? CallPartyType.Fixed : CallPartyType.MobileOrIp, m_filterConfig.FilterCriteriaDefaultValues, newPriority, true);
                // The range is first built from the party's Min/Max and then overwritten with the
                // From..To chosen in the form.
                part.Range.Update(callInfo.Id.From, callInfo.Id.To);
                row = new PartyRuleRow(callInfo, part);
                row.PropertyChanged += RowOnPropertyChanged;
                m_filterConfig.AddRuleItem(row.FilterPart);
                Rows.Insert(0, row);
            }

            // The handler is detached so that editing the same party later subscribes it once more
            // through OpenEditForm.
            callInfo.Apply -= ModelOnApply;

            Window.GetWindow(m_control)?.Close();
            m_control = null;
            this.UpdateRuleCriterions();
        }
    }

    public partial class PersistanseRulesVm
	{
        #region Commands

        public ICommand AddSpecifiedCmd => m_addSpecifiedCmd ?? (m_addSpecifiedCmd = CommandHelper.Instance.NewCmd(OnAddSpecifiedCmd, CanAddSpecifiedCmd));

        protected void OnAddSpecifiedCmd(object arg)
        {
            // A private config uses Fixed parties and any other uses MobileOrIp; AddRange and
            // UpdateRuleCriterions make the same choice.
            CallParty model = CallPartyFactory.CreateParty(m_systemType, IsPrivate ? CallPartyType.Fixed : CallPartyType.MobileOrIp);

            OpenEditForm(model);
        }

        bool CanAddSpecifiedCmd(object arg)
        {
            return true;
        }

        public ICommand AddRangeCmd => m_addRangeCmd ?? (m_addRangeCmd = CommandHelper.Instance.NewCmd(OnAddRangeCmd, CanAddRangeCmd));

        protected void OnAddRangeCmd(object arg)
        {
            // A new range party starts as 1..100 until the user edits it.
            CallParty model = CallPartyFactory.CreateParty(m_systemType, IsPrivate ? CallPartyType.Fixed : CallPartyType.MobileOrIp, new Range(1, 100));

            OpenEditForm(model);
        }

        bool CanAddRangeCmd(object arg)
        {
            return true;
        }

        public ICommand EditCmd => m_editCmd ?? (m_editCmd = CommandHelper.Instance.NewCmd(OnEditCmd, CanEditCmd));

        protected virtual void OnEditCmd(object arg)
        {
            OpenEditForm(SelectedRow.Party);
        }

        bool CanEditCmd(object arg)
        {
            // Rows marked unused, such as parts RefreshUi could not restore, cannot be edited.
            return SelectedRow != null && SelectedRow.Used;
        }

        public ICommand DeleteCmd
        {
            get { return m_deleteCmd ?? (m_deleteCmd = CommandHelper.Instance.NewCmd(OnDelete, CanDelete)); }
        }

        /// <summary>
        /// Unsubscribes the row and removes its part from the config as well as from Rows.
        /// CanDelete keeps the default row out of this path.
        /// </summary>
        protected virtual void OnDelete(object arg)
        {
            SelectedRow.PropertyChanged -= RowOnPropertyChanged;
            m_filterConfig.RemoveRuleItem(SelectedRow.FilterPart);
            Rows.Remove(SelectedRow);
            this.UpdateRuleCriterions();
        }

        bool CanDelete(object arg)
        {
            return SelectedRow != null && !SelectedRow.IsDefault;
        }

        public ICommand UpCmd
        {
            get { return m_upCmd ?? (m_upCmd = CommandHelper.Instance.NewCmd(OnUp, CanUp)); }
        }

        /// <summary>
        /// Only the position in Rows changes; priorities follow when RefreshDataSource renumbers by
        /// position.
        /// </summary>
        protected virtual void OnUp(object arg)
        {
            int index = Rows.IndexOf(SelectedRow);
            if (index > 0)
            {
                Rows.Move(index, index - 1);
            }
        }

        bool CanUp(object arg)
        {
            return SelectedRow != null && Rows.IndexOf(SelectedRow) != 0 && !SelectedRow.IsDefault; //We cant move default item
        }

        public ICommand DownCmd => m_downCmd ?? (m_downCmd = CommandHelper.Instance.NewCmd(OnDown, CanDown));

        protected virtual void OnDown(object arg)
        {
            int index = Rows.IndexOf(SelectedRow);
            if (index < Rows.Count - 1)
            {
                Rows.Move(index, index + 1);
            }
        }

        bool CanDown(object arg)
        {
            // Blocks the row at index Count - 2, so with the default row last, the last ordinary
            // row cannot move below it. Example: with 4 rows the row at index 2 cannot move down,
            // and the default row at index 3 is excluded by IsDefault.
            return SelectedRow != null && Rows.IndexOf(SelectedRow) != Rows.Count - 2 && !SelectedRow.IsDefault; //We cant move default and last item
        }

        #endregion
    }

    public partial class PersistanseRulesVm
    {
        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        #endregion
    }

    public partial class PersistanseRulesVm
	{
        /// <summary>
        /// Rebuilds RuleCriterions with one RuleCriterion per config criterion. Each one lists
        /// every used row with a fresh party for the row's From..To range, whether the row allows
        /// that criterion, and the row's priority. A criterion other than the three store kinds
        /// adds its rows as not allowed. isDefaultDeny is true when the config's default order is
        /// DenyAllow.
        /// </summary>
        public void UpdateRuleCriterions()
        {
            RuleCriterions.Clear();

            bool isDefaultDeny = m_filterConfig.DefaultOrder == AllowDenyFilter.OrderType.DenyAllow;
            foreach (FilterCriteria crit in m_filterConfig.FilterCriteria)
            {
                RuleCriterion cr = new RuleCriterion(crit, isDefaultDeny);
                foreach (var part in Rows)
                {
                    if (part.Used)
                    {
                        bool allowAction = false;
                        switch (crit)
                        {
                            case FilterCriteria.StoreAllIfNotInSystem:
                                allowAction = part.AllowInSystem;
                                break;
                            case FilterCriteria.StoreVoiceIfNotInSystem:
                                allowAction = part.AllowStoreVoice;
                                break;
                            case FilterCriteria.StoreDataIfNotInSystem:
                                allowAction = part.AllowStoreData;
                                break;
                        }
                        var par = CallPartyFactory.CreateParty(m_systemType, IsPrivate ? CallPartyType.Fixed : CallPartyType.MobileOrIp, new Range((uint)part.Party.From, (uint)part.Party.To));
                        cr.Add(par, allowAction, part.Priority);
                    }
                }
                this.RuleCriterions.Add(cr);
            }
        }

        /// <summary>
        /// Builds the same list straight from a config, using each used part's own flag for the
        /// criterion, in priority order.
        /// </summary>
        public static List<RuleCriterion> UpdateRuleCriterions(FilterConfig filterConfig, CallPartyType partyType, SystemTypes systemType)
        {
            List<RuleCriterion> criterions = new List<RuleCriterion>();
            
            bool isDefaultDeny = filterConfig.DefaultOrder == AllowDenyFilter.OrderType.DenyAllow;
            foreach (var crit in filterConfig.FilterCriteria)
            {
                // For party type Unknown the StoreData criterion is left out entirely.
                if (partyType == CallPartyType.Unknown && crit == FilterCriteria.StoreDataIfNotInSystem)
                    continue;
                RuleCriterion cr = new RuleCriterion(crit, isDefaultDeny);
                foreach (var part in filterConfig.Parts.OrderBy(o => o.Priority).ToList())
                {
                    if (part.Used)
                    {
                        // Single needs exactly one entry for this criterion in each used part, and
                        // throws InvalidOperationException when there is none or more than one.
                        var parameter = part.Criteria.Single(x => x.Criterion == crit);

                        var party = CallPartyFactory.CreateParty(systemType, part.PartyType, part.Range);
                        cr.Add(party, parameter.IsEnabled, part.Priority);
                    }
                }
                criterions.Add(cr);
            }
            return criterions;
        }
    }
}
