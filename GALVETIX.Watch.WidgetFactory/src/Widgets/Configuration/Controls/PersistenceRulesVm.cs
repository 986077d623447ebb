/*
 * View model for editing an ordered list of persistence rule rows bound to a FilterConfig.
 * InitFromData coerces the config, builds one PartyRuleRow per part in priority order and derives
 * RuleCriterions from the used rows. While it runs, m_initCollection stops the Rows handler from
 * writing back. After loading, any change to Rows or to a row's properties rewrites FilterConfig
 * from the current row order and rebuilds the criteria. Add and edit commands open an edit window
 * whose Apply event feeds back into ModelOnApply.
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
using GALVETIX.Watch.UI.WPF.Framework;
using GALVETIX.Watch.UI.WPF.Services;
using GALVETIX.Watch.WidgetFactory.Controls.Configuration.CallContact;
using GALVETIX.Watch.WidgetFactory.Controls.Configuration.CallContact.ContactType;
using GALVETIX.Watch.WidgetFactory.Controls.Configuration.CallContact.RuleFilter;
using GALVETIX.Watch.WidgetFactory.Properties.Bindings;
using GALVETIX.Watch.WidgetFactory.Widgets.Configuration.ViewModels.Common;

namespace GALVETIX.Watch.WidgetFactory.Widgets.Configuration.Controls
{
  public class PersistenceRulesVm : INotifyPropertyChanged
  {
    /// <summary>
    /// This form only wires the Rows handler. FilterConfig stays null, which UpdateSourceRows and
    /// CanDeleteCmd check for.
    /// </summary>
    public PersistenceRulesVm()
    {
      Init();
    }

    public PersistenceRulesVm(
      FilterConfig filter,
      bool isPrivate,
      SystemTypes systemType,
      bool isEnabled,
      Window parentWindow
    )
    {
      // Init must run before InitFromData, so rows added during loading get OnRowChanged attached
      // by the collection handler.
      Init();

      FilterConfig = filter;
      IsPrivate = isPrivate;
      SystemType = systemType;
      IsEnabled = isEnabled;
      m_parentWindow = parentWindow;

      InitFromData();
    }

    private void Init()
    {
      // Every change to Rows first tries to write the rows back to FilterConfig. It then
      // subscribes OnRowChanged on added rows and unsubscribes it from removed ones.
      Rows.CollectionChanged += (sender, args) =>
      {
        UpdateSourceRows();

        if (args.OldItems != null)
        {
          foreach (var item in args.OldItems)
            ((INotifyPropertyChanged)item).PropertyChanged -= OnRowChanged;
        }

        if (args.NewItems != null)
        {
          foreach (var item in args.NewItems)
            ((INotifyPropertyChanged)item).PropertyChanged += OnRowChanged;
        }
      };
    }

    private void InitFromData()
    {
      // Makes UpdateSourceRows return early while Rows is cleared and refilled, so FilterConfig is
      // not cleared and rewritten while its Parts are still being read.
      m_initCollection = true;

      // The config is adjusted before Used and Parts are read from it. The party type passed is
      // Station for private contacts and Group otherwise.
      PersistanceRuleChecker.Coerce(
        SystemType,
        FilterConfig,
        IsPrivate ? CallPartyType.Station : CallPartyType.Group,
        FilterRules.BasicPersistanceData
      );

      Used = FilterConfig.Used;

      Rows.Clear();

      // Ascending Priority means Rows index order follows priority, with priority 1 at index 0.
      foreach (var part in FilterConfig.Parts.OrderBy(x => x.Priority))
      {
        CallParty party;
        // When creating a party with the stored range throws for a default part, the range is
        // reset to the factory's full Min..Max and creation is retried. For any other part, a
        // party is created without a range, its Id takes the stored range, and the part is marked
        // unused.
        while (true)
        {
          try
          {
            party = CallPartyFactory.CreateParty(SystemType, part.PartyType, part.Range);
            break;
          }
          catch
          {
            if (part.IsDefault)
            {
              //this is system range
              var tempParty = CallPartyFactory.CreateParty(SystemType, part.PartyType);
              //update and again
              part.Range.Update((uint) tempParty.Min, (uint) tempParty.Max);
              continue;
            }

            //no range warranty - fallback to something valid
            party = CallPartyFactory.CreateParty(SystemType, part.PartyType);
            party.Id.Update(part.Range);
            // re-disable
            part.Used = false;
            break;
          }
        }

        var row = new PartyRuleRow(party, part);
        Rows.Add(row);
      }

      // Criteria are rebuilt from the finished rows before the flag is cleared, so loading itself
      // never writes back to FilterConfig.
      UpdateRuleCriterions();
      m_initCollection = false;
    }

    /// <summary>
    /// Rebuilds one RuleCriterion per FilterConfig criterion. Each criterion gets one entry per
    /// used row, carrying a new party over that row's From..To range, the row's allow flag for that
    /// criterion and its priority. Example: criteria System and StoreVoice with three rows, two of
    /// them used, give two criteria of two entries each. Criteria other than the three handled
    /// cases get allow false.
    /// </summary>
    private void UpdateRuleCriterions()
    {
      RuleCriterions.Clear();
      var order = FilterConfig.DefaultOrder == AllowDenyFilter.OrderType.AllowDeny; //Allow->Deny order proprty
      foreach (var item in FilterConfig.FilterCriteria)
      {
        var criterion = new RuleCriterion(item, order);
        foreach (var row in Rows.Where(x => x.Used))
        {
          var allow = false;

          switch (item)
          {
            case FilterCriteria.System:
              allow = row.AllowInSystem;
              break;
            case FilterCriteria.StoreVoice:
              allow = row.AllowStoreVoice;
              break;
            case FilterCriteria.StoreData:
              allow = row.AllowStoreData;
              break;
          }

          // A new party is built instead of reusing row.Party, and its type comes from IsPrivate
          // rather than from the row.
          var party = CallPartyFactory.CreateParty(
            SystemType,
            IsPrivate ? CallPartyType.Station : CallPartyType.Group,
            new Range((uint) row.Party.From, (uint) row.Party.To)
          );

          criterion.Add(party, allow, row.Priority);
        }

        RuleCriterions.Add(criterion);
      }
    }

    /// <summary>
    /// ModelOnApply is subscribed before the window is shown and detaches itself on the first
    /// Apply. While the control is loaded, the owner of its hosting window is disabled, and it is
    /// re-enabled on unload. The title depends on whether the model is a range.
    /// </summary>
    private void OpenEditForm(CallParty model)
    {
      model.Apply += ModelOnApply;
      var control = new ContentControl {Content = model};

      control.Loaded += (sender, args) =>
      {
        var window = Window.GetWindow(control);

        if (window?.Owner != null)
          window.Owner.IsEnabled = false;
      };

      control.Unloaded += (sender, args) =>
      {
        var window = Window.GetWindow(control);

        if (window?.Owner != null)
          window.Owner.IsEnabled = true;
      };

      Windows.ShowWindow(
        control,
        Windows.WindowType.ADDCALLPARTY,
        control,
        m_parentWindow,
        title: model.IsRange
          ? new Cfg_AddCallContactRange().ProvideBinding()
          : new Cfg_AddCallContact().ProvideBinding()
      );
    }

    /// <summary>
    /// A party already in Rows, matched by reference, only refreshes its range. A new party becomes
    /// a FilterConfigPart with the criteria defaults and priority Rows.Count + 1, is added to
    /// FilterConfig and is inserted at the top of Rows. Example: with 3 rows it gets priority 4.
    /// The Insert then triggers UpdateSourceRows, which renumbers the non-default rows from the
    /// top.
    /// </summary>
    private void ModelOnApply(object sender, EventArgs e)
    {
      var callInfo = sender as CallParty;
      if (callInfo == null)
        return;
      callInfo.Apply -= ModelOnApply;

      var existRow = Rows.ToList().FirstOrDefault(el => el.Party == callInfo);

      if (existRow != null)
      {
        existRow.UpdateRange();
      }
      else
      {
        var priority = Rows.Count + 1;
        var filterPart = new FilterConfigPart(
          new Range((uint) callInfo.Min, (uint) callInfo.Max),
          IsPrivate ? CallPartyType.Station : CallPartyType.Group,
          FilterConfig.FilterCriteriaDefaultValues,
          priority,
          true);
        filterPart.Range.Update(callInfo.Id.From, callInfo.Id.To);

        existRow = new PartyRuleRow(callInfo, filterPart);
        existRow.PropertyChanged += OnRowChanged;
        FilterConfig.AddRuleItem(existRow.FilterPart);
        Rows.Insert(0, existRow);
      }

      UpdateRuleCriterions();
      // Raises a change for SelectedRow without altering it, so bindings re-read the selected row
      // after an edit.
      OnPropertyChanged(nameof(SelectedRow));
    }

    /// <summary>
    /// Any row property change writes all rows back to FilterConfig, rebuilds the criteria and
    /// re-raises the same property name from this view model.
    /// </summary>
    private void OnRowChanged(object sender, PropertyChangedEventArgs e)
    {
      UpdateSourceRows();
      UpdateRuleCriterions();
      OnPropertyChanged(e.PropertyName);
    }

    /// <summary>
    /// Rewrites FilterConfig from the current row order. Non-default rows are renumbered 1, 2, 3
    /// from top to bottom. Only the first default row found is then added, through AddDefault,
    /// whatever its position; any further default rows are not written back.
    /// </summary>
    private void UpdateSourceRows()
    {
      if (m_initCollection)
        return;

      if (FilterConfig == null)
        return;

      var defaultRow = Rows.FirstOrDefault(el => el.IsDefault);
      FilterConfig.Clear();

      var priority = 1;
      foreach (var row in Rows.Where(el => !el.IsDefault))
      {
        row.RefreshDataSource();
        row.FilterPart.Priority = priority;
        FilterConfig.AddRuleItem(row.FilterPart);
        priority++;
      }

      //add default rows
      if (defaultRow != null)
      {
        defaultRow.RefreshDataSource();
        FilterConfig.AddDefault(defaultRow.FilterPart);
      }
    }


    #region props

    private bool m_initCollection;
    private readonly Window m_parentWindow;

    /// <summary>
    /// Null after the parameterless constructor; UpdateSourceRows and CanDeleteCmd check for that.
    /// </summary>
    protected FilterConfig FilterConfig;
    private bool m_isPrivate;

    /// <summary>
    /// True if used for private contacts, false if group contacts
    /// </summary>
    public bool IsPrivate
    {
      get => m_isPrivate;
      set { SetField(ref m_isPrivate, value); }
    }

    private bool m_used;

    /// <summary>
    /// Specifies whether the users effective policy includes rules. It means whether this control is editable
    /// </summary>
    public bool Used
    {
      get => m_used;
      // Writes through to FilterConfig.Used, so toggling this edits the config immediately.
      set
      {
        if (value != m_used)
        {
          m_used = value;
          FilterConfig.Used = value;
          OnPropertyChanged();
        }
      }
    }

    private bool m_isEnabled;

    /// <summary>
    /// Available to edit by technical conditions
    /// </summary>
    public bool IsEnabled
    {
      get => m_isEnabled;
      set
      {
        if (value != m_isEnabled)
        {
          m_isEnabled = value;
          OnPropertyChanged();
        }
      }
    }

    private SystemTypes m_systemType;
    public SystemTypes SystemType
    {
      get => m_systemType;
      set { SetField(ref m_systemType, value); }
    }

    private ObservableCollection<PartyRuleRow> m_rows = new ObservableCollection<PartyRuleRow>();
    public ObservableCollection<PartyRuleRow> Rows
    {
      get => m_rows;
      set { SetField(ref m_rows, value); }
    }

    private ObservableCollection<RuleCriterion> m_ruleCriterions = new ObservableCollection<RuleCriterion>();

    public ObservableCollection<RuleCriterion> RuleCriterions
    {
      get => m_ruleCriterions;
      set { SetField(ref m_ruleCriterions, value); }
    }

    private PartyRuleRow m_selectedRows;

    /// <summary>
    /// Selected row
    /// </summary>
    public PartyRuleRow SelectedRow
    {
      get => m_selectedRows;
      set { SetField(ref m_selectedRows, value); }
    }
    #endregion

    #region command

    private ICommand m_addSpecifiedCmd;

    /// <summary>
    /// Creates and shows single CallParty model for adding new settings
    /// </summary>
    public ICommand AddSpecifiedCmd =>
      m_addSpecifiedCmd ??
      (m_addSpecifiedCmd = CommandHelper.Instance.NewCmd(OnAddSpecifiedCmd, CanAddSpecifiedCmd));

    private bool CanAddSpecifiedCmd(object arg)
    {
      return true;
    }

    /// <summary>
    /// The new party has no range and reaches Rows only when the edit window raises Apply.
    /// </summary>
    private void OnAddSpecifiedCmd(object arg)
    {
      var callParty = CallPartyFactory.CreateParty(SystemType,
        IsPrivate ? CallPartyType.Station : CallPartyType.Group);
      OpenEditForm(callParty);
    }

    private ICommand m_addRangeCmd;

    /// <summary>
    /// Creates and shows range CallParty model for adding new setting with range notation
    /// </summary>
    public ICommand AddRangeCmd => m_addRangeCmd ??
                                   (m_addRangeCmd = CommandHelper.Instance.NewCmd(OnAddRangeCmd, CanAddRangeCmd));

    private bool CanAddRangeCmd(object arg)
    {
      return true;
    }

    /// <summary>
    /// The range party starts at 1..100 for the user to edit before Apply.
    /// </summary>
    private void OnAddRangeCmd(object arg)
    {
      var callParty = CallPartyFactory.CreateParty(SystemType,
        IsPrivate ? CallPartyType.Station : CallPartyType.Group,
        new Range(1, 100)
      );

      OpenEditForm(callParty);
    }

    private ICommand m_editCmd;

    /// <summary>
    /// Edits selected range or specified CallParty model
    /// </summary>
    public ICommand EditCmd => m_editCmd ?? (m_editCmd = CommandHelper.Instance.NewCmd(OnEditCmd, CanEditCmd));

    /// <summary>
    /// Editing is offered only for a selected row whose Used is true.
    /// </summary>
    private bool CanEditCmd(object arg)
    {
      return SelectedRow?.Used == true;
    }

    protected virtual void OnEditCmd(object arg)
    {
      OpenEditForm(SelectedRow.Party);
    }

    private ICommand m_deleteCmd;

    /// <summary>
    /// Deletes selected setting
    /// </summary>
    public ICommand DeleteCmd => m_deleteCmd ?? (m_deleteCmd = CommandHelper.Instance.NewCmd(OnDeleteCmd, CanDeleteCmd));

    private bool CanDeleteCmd(object arg)
    {
      // Default rows can never be deleted.
      return FilterConfig != null && SelectedRow != null && SelectedRow.IsDefault == false;
    }

    /// <summary>
    /// The handler is detached first. Rows.Remove then triggers UpdateSourceRows, which rewrites
    /// FilterConfig from the remaining rows.
    /// </summary>
    protected virtual void OnDeleteCmd(object arg)
    {
      SelectedRow.PropertyChanged -= OnRowChanged;
      FilterConfig.RemoveRuleItem(SelectedRow.FilterPart);
      Rows.Remove(SelectedRow);
      UpdateRuleCriterions();
    }

    private ICommand m_upCmd;

    /// <summary>
    /// Increases priority of the selected part
    /// </summary>
    public ICommand UpCmd => m_upCmd ?? (m_upCmd = CommandHelper.Instance.NewCmd(OnUpCmd, CanUpCmd));

    /// <summary>
    /// The top row cannot move up. Moving changes priority because Rows.Move triggers
    /// UpdateSourceRows, which numbers rows by position.
    /// </summary>
    private bool CanUpCmd(object arg)
    {
      return SelectedRow != null && Rows.IndexOf(SelectedRow) != 0 && !SelectedRow.IsDefault;
    }

    protected virtual void OnUpCmd(object arg)
    {
      var index = Rows.IndexOf(SelectedRow);
      if (index <= 0)
        return;
      Rows.Move(index, index - 1);
    }

    private ICommand m_downCmd;

    /// <summary>
    /// Decreases priority of the selected part
    /// </summary>
    public ICommand DownCmd => m_downCmd ?? (m_downCmd = CommandHelper.Instance.NewCmd(OnDownCmd, CanDownCmd));

    /// <summary>
    /// Example: with 4 rows, the row at index 2 (Count - 2) is blocked. A non-default row at index
    /// 3 passes this check, and OnDownCmd's bound check then leaves it in place.
    /// </summary>
    private bool CanDownCmd(object arg)
    {
      return SelectedRow != null && Rows.IndexOf(SelectedRow) != Rows.Count - 2 && !SelectedRow.IsDefault;
    }

    protected virtual void OnDownCmd(object arg)
    {
      var index = Rows.IndexOf(SelectedRow);
      if (index >= Rows.Count - 1)
        return;
      Rows.Move(index, index + 1);
    }
    #endregion

    #region Notify

    public event PropertyChangedEventHandler PropertyChanged;

    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// Returns false and raises nothing when the values are equal under the default comparer.
    /// Otherwise it stores the value and raises PropertyChanged under the caller's property name.
    /// </summary>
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
}
