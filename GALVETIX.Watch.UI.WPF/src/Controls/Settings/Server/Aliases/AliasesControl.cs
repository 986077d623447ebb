/*
 * Lets the user edit, against a server, the radio aliases, group aliases and radio tags it keeps,
 * showing them in two grids inside tabs. When the DataContext becomes a DeviceServerWatch,
 * LoadData fetches all three lists and replaces the Tags, Radios and Groups collections. Commands
 * bound from the template add, edit and delete rows through modal editor windows. Deleting a row
 * the server already knows records its id in a removal set, and ApplyCmd sends changed items plus
 * removed ids to the server and then reloads. Each tag becomes a checkable column in the radios
 * grid, so tag columns can only be built once the template has supplied that grid.
 */
namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Aliases
{
    #region using
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows;
    using DevExpress.Xpf.Core;
    using DevExpress.Xpf.Grid;
    using GALVETIX.Common.WPF.Framework.Commands;
    using GALVETIX.Common.WPF.Framework.UiResourceLoader;
    using GALVETIX.Controls.DevExpress.CustomControls.TabControl;
    using GALVETIX.Grid.WPF;
    using GALVETIX.Watch.Materials.Infrastructure.DataStructures;
    using GALVETIX.Watch.Objects.Commands.Aliasing;
    using GALVETIX.Watch.UI.WPF.Controls.CustomMessageBox;
    using GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Aliases.EditAlias;
    using GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Aliases.Rows;
    using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
    using GALVETIX.Watch.UI.WPF.Properties;
    using Bindings = GALVETIX.Watch.UI.WPF.Properties.Bindings;
    #endregion

    /// <summary>
    /// Holds no tag-column state of its own: the radios grid's TagColumn list is kept in step with
    /// Tags by TagsOnCollectionChanged, and the three m_removed sets collect ids until the next
    /// apply or reload.
    /// </summary>
    public class AliasesControl : System.Windows.Controls.Control
    {
        #region Properties

        #region Radios

        public static readonly System.Windows.DependencyProperty RadiosProperty =
            System.Windows.DependencyProperty.Register(
                nameof(Radios),
                typeof(ObservableCollection<RadioAliasRow>),
                typeof(AliasesControl),
                new System.Windows.PropertyMetadata());

        public ObservableCollection<RadioAliasRow> Radios
        {
            get => (ObservableCollection<RadioAliasRow>) GetValue( RadiosProperty );
            set => SetValue( RadiosProperty, value );
        }

        #endregion

        #region Groups

        public static readonly System.Windows.DependencyProperty GroupsProperty =
            System.Windows.DependencyProperty.Register(
                nameof(Groups),
                typeof(ObservableCollection<GroupAliasRow>),
                typeof(AliasesControl),
                new System.Windows.PropertyMetadata());

        public ObservableCollection<GroupAliasRow> Groups
        {
            get => (ObservableCollection<GroupAliasRow>) GetValue( GroupsProperty );
            set => SetValue( GroupsProperty, value );
        }

        #endregion

        #region Tags

        /// <summary>
        /// The callback keeps the grid columns in step when the whole collection is swapped. The
        /// old collection is unhooked and all its items replayed as a Remove. That records non-new
        /// tag ids, drops their columns and strips them from radio rows. The new collection is then
        /// hooked and all its items replayed as an Add.
        /// </summary>
        public static readonly System.Windows.DependencyProperty TagsProperty =
            System.Windows.DependencyProperty.Register(
                nameof(Tags),
                typeof(ObservableCollection<AliasTag>),
                typeof(AliasesControl),
                new System.Windows.PropertyMetadata(
                    (o, args) =>
                    {
                        var control = (AliasesControl) o;

                        // ToList takes a snapshot so the event arguments hold a fixed item list
                        // rather than the live collection.
                        if( args.OldValue is ObservableCollection<AliasTag> oldCollection )
                        {
                            oldCollection.CollectionChanged -= control.TagsOnCollectionChanged;
                            control.TagsOnCollectionChanged(
                                oldCollection,
                                new NotifyCollectionChangedEventArgs( NotifyCollectionChangedAction.Remove, oldCollection.ToList() ) );
                        }

                        if( args.NewValue is ObservableCollection<AliasTag> newCollection )
                        {
                            newCollection.CollectionChanged += control.TagsOnCollectionChanged;
                            control.TagsOnCollectionChanged(
                                newCollection,
                                new NotifyCollectionChangedEventArgs( NotifyCollectionChangedAction.Add, newCollection.ToList() ) );
                        }
                    } ) );

        public ObservableCollection<AliasTag> Tags
        {
            get => (ObservableCollection<AliasTag>) GetValue( TagsProperty );
            set => SetValue( TagsProperty, value );
        }

        #endregion

        #region AddNewRadioCmd

        public System.Windows.Input.ICommand AddNewRadioCmd { get; set; }

        /// <summary>
        /// Enabled only when the command parameter is the grid itself, because the handler reads
        /// the grid's ItemsSource and selection.
        /// </summary>
        private bool CanAddNewRadioCmd(object obj)
        {
            return obj is XGridControl;
        }

        /// <summary>
        /// Proposes a new radio row whose id is one above the highest id in the grid's list. For
        /// example, rows with ids 3, 7 and 5 give 8, and an empty list gives 1. The alias factory
        /// is taken from that highest row when it has one, otherwise the default resource format is
        /// used. Nothing is added unless the editor window returns a result.
        /// </summary>
        private async void OnAddNewRadioCmd(object obj)
        {
            var sender = (XGridControl)obj;

            var itemsSource = sender.ItemsSource;
            // Returns quietly when the grid is not bound to a list, since the new row could not be
            // inserted.
            if( !( itemsSource is System.Collections.IList list ) )
                return;

            Func<int, string> createAlias = i => string.Format(
                Properties.Resources.SettingsAliases_defaultRadioAlias,
                i );
            int newId = 1;
            var lastOrDefault = list.OfType<RadioAliasRow>().OrderBy( x => x.Id ).LastOrDefault();
            if( lastOrDefault != null )
            {
                newId = lastOrDefault.Id + 1;
                if( lastOrDefault.CreateAlias != null )
                {
                    createAlias = lastOrDefault.CreateAlias;
                }
            }

            var newRow = new RadioAliasRow(
                newId,
                createAlias,
                null ) { IsNew = true };

            // Tags are shown and the id stays editable here. The validator rejects any id already
            // present in Radios and returns the formatted message. Null means the row is valid.
            var (resRow, resTags) = await ShowEditRadioAliasWindow(
                newRow,
                true,
                false,
                row => Radios.Any( x => x.Id == row.Id ) ?
                    string.Format(
                        Properties.Resources.SettingsAliases_RadioAliasAlreadyExists,
                        row.Id) :
                    null );

            // Clearing the selection first leaves the new row as the only selected item once
            // CurrentItem and SelectedItem are set to it.
            if( resRow != null || resTags != null )
            {
                sender.SelectedItems.Clear();

                list.Add( resRow );

                sender.CurrentItem = resRow;
                sender.SelectedItem = sender.CurrentItem;

                sender.View.ScrollIntoView( sender.CurrentItem );

                // The editor may also have added, renamed or removed tags, so its tag list is
                // merged back into Tags. That in turn updates the tag columns.
                SyncTagsCollection( resTags );
            }
        }

        #endregion

        #region RadioRowDoubleClickCmd

        public System.Windows.Input.ICommand RadioRowDoubleClickCmd { get; set; }

        private bool CanRadioRowDoubleClickCmd(object obj)
        {
            return obj is RowDoubleClickEventArgs;
        }

        /// <summary>
        /// Double-clicking a tag cell flips that tag's check on the row. In every case the editor
        /// then opens if the clicked column belongs to a grid where editing is allowed.
        /// </summary>
        private void OnRadioRowDoubleClickCmd(object obj)
        {
            var args = (RowDoubleClickEventArgs)obj;

            // All parts must match: a table hit in a row cell, under a TagColumn, from a
            // TableView, on a RadioAliasRow. The tag is found on the row by matching the column's
            // Id.
            if( args.HitInfo is TableViewHitInfo viewHitInfo &&
                args.HitInfo.Column is TagColumn column &&
                args.Source is TableView view &&
                viewHitInfo.InRowCell &&
                view.Grid.GetRow( viewHitInfo.RowHandle ) is RadioAliasRow radioAliasRow )
            {
                var tagRow = radioAliasRow.Tags.FirstOrDefault(
                    x => x.Id == column.Id );
                if( tagRow != null )
                {
                    tagRow.Checked = !tagRow.Checked;
                }
            }

            // When no column was hit, Column is null and the null-conditional passes null, which
            // CanEditRadioRow rejects.
            if( CanEditRadioRow( args.HitInfo.Column?.Parent ) )
            {
                OnEditRadioRow( args.HitInfo.Column.Parent );
            }
        }

        #endregion

        #region EditRadioRowCmd

        public System.Windows.Input.ICommand EditRadioRowCmd { get; set; }

        /// <summary>
        /// Editing needs exactly one visible selected item, counting the focused row as selected.
        /// The focused row must also be a radio row.
        /// </summary>
        private bool CanEditRadioRow(object obj)
        {
            return obj is XGridControl control &&
                   GetVisibleSelectedItems( control ).Count == 1 &&
                   control.CurrentItem is RadioAliasRow;
        }

        /// <summary>
        /// Opens the editor on the focused row with tags shown and the id locked. On success the
        /// row is updated in place rather than replaced, and the returned tags are merged into
        /// Tags.
        /// </summary>
        private async void OnEditRadioRow(object obj)
        {
            var sender = (XGridControl)obj;

            var item = (RadioAliasRow)sender.CurrentItem;

            var (resRow, resTags) = await ShowEditRadioAliasWindow( item, true, true );

            if( resRow != null || resTags != null )
            {
                item.Update( resRow );
                SyncTagsCollection( resTags );

                sender.View.ScrollIntoView( sender.CurrentItem );
            }
        }

        #endregion

        #region AddNewRadioTagCmd

        public System.Windows.Input.ICommand AddNewRadioTagCmd { get; set; }

        /// <summary>
        /// Depends only on Tags existing, not on the parameter.
        /// </summary>
        private bool CanAddNewRadioTagCmd(object obj)
        {
            return Tags != null;
        }

        /// <summary>
        /// The new tag id is one above the largest existing id. For example, ids 2 and 9 give 10,
        /// and an empty list gives 1 through DefaultIfEmpty(0). The default name is numbered by
        /// count + 1 instead, so two tags give name number 3 even when the id is 10. Adding to Tags
        /// raises CollectionChanged, which builds the grid column.
        /// </summary>
        private async void OnAddNewRadioTagCmd(object obj)
        {
            var newRow = await EditRadioAliasControl.ShowEditWindow(
                new TagRow(
                    ( Tags?.Select( x => x.Id ).DefaultIfEmpty( 0 ).Max( x => x ) ?? 0 ) + 1,
                    string.Format( Properties.Resources.SettingsAliases_AddOrEditTag_defaultName,
                        ( Tags?.Count ?? 0 ) + 1 ),
                    false ) { IsNew = true },
                Window.GetWindow( this ) );

            if( newRow != null )
            {
                Tags?.Add( newRow.ToAliasTag() );
            }
        }

        #endregion

        #region CellClickCmd

        public System.Windows.Input.ICommand CellClickCmd { get; set; }

        private bool CanCellClickCmd(object obj)
        {
            return obj is System.Windows.Controls.Primitives.ToggleButton;
        }

        /// <summary>
        /// Toggles the button directly. Because IsChecked is a nullable bool, an indeterminate null
        /// stays null after negation.
        /// </summary>
        private void OnCellClickCmd(object obj)
        {
            var value = (System.Windows.Controls.Primitives.ToggleButton)obj;
            value.IsChecked = !value.IsChecked;
        }

        #endregion

        #region AddNewGroupCmd

        public System.Windows.Input.ICommand AddNewGroupCmd { get; set; }

        private bool CanAddNewGroupCmd(object obj)
        {
            return obj is XGridControl;
        }

        /// <summary>
        /// Mirrors OnAddNewRadioCmd for groups: the id is the highest group id + 1, or 1 when the
        /// list is empty. The alias factory is inherited from that row when set. Groups carry no
        /// tags, so there is no tag merge.
        /// </summary>
        private async void OnAddNewGroupCmd(object obj)
        {
            var sender = (XGridControl)obj;

            var itemsSource = sender.ItemsSource;
            if( !( itemsSource is System.Collections.IList list ) )
                return;

            Func<int, string> createAlias = i => string.Format( Properties.Resources.SettingsAliases_defaultGroupAlias, i );
            int newId = 1;
            var lastOrDefault = list.OfType<GroupAliasRow>().OrderBy( x => x.Id ).LastOrDefault();
            if( lastOrDefault != null )
            {
                newId = lastOrDefault.Id + 1;
                if( lastOrDefault.CreateAlias != null )
                {
                    createAlias = lastOrDefault.CreateAlias;
                }
            }

            var newRow = new GroupAliasRow(
                newId,
                createAlias,
                null ) { IsNew = true };

            // The validator rejects an id already used in Groups. The editor is opened with the id
            // editable.
            var resRow = await ShowEditGroupAliasWindow(
                newRow,
                false,
                row => Groups.Any( x => x.Id == row.Id ) ?
                    string.Format(
                        Properties.Resources.SettingsAliases_GroupAliasAlreadyExists,
                        row.Id) :
                    null );
            if( resRow != null )
            {
                sender.SelectedItems.Clear();

                list.Add( resRow );

                sender.CurrentItem = resRow;
                sender.View.ScrollIntoView( sender.CurrentItem );
            }
        }

        #endregion

        #region EditGroupRowCmd

        public System.Windows.Input.ICommand EditGroupRowCmd { get; set; }

        /// <summary>
        /// Same rule as radios: exactly one visible selected item, and the focused row must be a
        /// group row.
        /// </summary>
        private bool CanEditGroupRow(object obj)
        {
            return obj is XGridControl control &&
                   GetVisibleSelectedItems( control ).Count == 1 &&
                   control.CurrentItem is GroupAliasRow;
        }

        /// <summary>
        /// Opens the editor with the id locked and copies the result into the existing row on
        /// success.
        /// </summary>
        private async void OnEditGroupRow(object obj)
        {
            var sender = (XGridControl)obj;

            var item = (GroupAliasRow)sender.CurrentItem;
            var resGroupAliasRow = await ShowEditGroupAliasWindow( item, true );
            if( resGroupAliasRow != null )
            {
                item.Update( resGroupAliasRow );

                sender.View.ScrollIntoView( sender.CurrentItem );
            }
        }

        #endregion

        #region GroupRowDoubleClickCmd

        public System.Windows.Input.ICommand GroupRowDoubleClickCmd { get; set; }

        private bool CanGroupRowDoubleClickCmd(object obj)
        {
            return obj is RowDoubleClickEventArgs;
        }

        /// <summary>
        /// Unlike the radio grid, there are no tag cells to toggle here. A double-click only opens
        /// the editor when the column's parent grid allows editing.
        /// </summary>
        private void OnGroupRowDoubleClickCmd(object obj)
        {
            var args = (RowDoubleClickEventArgs)obj;

            if( CanEditGroupRow( args.HitInfo.Column?.Parent ) )
            {
                OnEditGroupRow( args.HitInfo.Column.Parent );
            }
        }

        #endregion

        #region DeleteCmd

        public System.Windows.Input.ICommand DeleteCmd { get; set; }

        /// <summary>
        /// The focused row counts as selected, so a focused but unselected row is enough to enable
        /// deletion.
        /// </summary>
        private bool CanDeleteCmd(object obj)
        {
            return obj is XGridControl grid && GetVisibleSelectedItems( grid ).Count > 0;
        }

        /// <summary>
        /// Asks for confirmation, naming the alias for one row or giving a count for several.
        /// Removal happens inside the confirmation callback, so nothing changes if the user
        /// declines.
        /// </summary>
        private async void OnDeleteCmd(object obj)
        {
            var sender = (XGridControl)obj;

            var selected = GetVisibleSelectedItems( sender );

            string message;

            if( selected.Count == 1 )
            {
                message = string.Format(
                    Properties.Resources.SettingsAliases_deletingAlias,
                    selected.OfType<AliasRow>().First().Alias );
            }
            else if( selected.Count > 1 )
            {
                message = string.Format(
                    Properties.Resources.SettingsAliases_deletingAliases,
                    selected.Count );
            }
            else
            {
                return;
            }

            var res = await MessageBoxCustomWindow.ShowCompositeConsoleDeleteQuestion(
                Window.GetWindow( this ),
                Properties.Resources.SettingsAliases_deleteAlias,
                message,
                () =>
                {
                    // The index of the last selected item is taken before any removal, so
                    // selection can move to the row that slides into its place.
                    if( sender.ItemsSource is System.Collections.IList source )
                    {
                        object lastRemoved = selected.LastOrDefault();
                        int lastRemovedIndex = -1;

                        if( lastRemoved != null )
                        {
                            lastRemovedIndex = source.IndexOf( lastRemoved );
                        }

                        foreach( object item in selected )
                        {
                            source.Remove( item );
                            // Only rows that came from the server are recorded for deletion. A row
                            // added in this session and not yet applied just disappears from the
                            // list.
                            if( item is RadioAliasRow radio )
                            {
                                if( !radio.IsNew )
                                {
                                    m_removedRadios.Add( radio.Id );
                                }
                            }
                            else if( item is GroupAliasRow group )
                            {
                                if( !group.IsNew )
                                {
                                    m_removedGroups.Add( group.Id );
                                }
                            }
                        }

                        sender.SelectedItems.Clear();

                        // The saved index is clamped to the shortened list. For example, five rows
                        // with the last selected at index 4, after deleting two, give count 3. The
                        // index steps 4, 3, 2 and row 2 is selected. An emptied list drives it to
                        // -1 and nothing is selected.
                        while( lastRemovedIndex >= 0 )
                        {
                            if( source.Count > lastRemovedIndex )
                            {
                                break;
                            }

                            --lastRemovedIndex;
                        }

                        if( lastRemovedIndex >= 0 )
                        {
                            object newItemToSelect = source[ lastRemovedIndex ];
                            sender.SelectedItem = newItemToSelect;
                            sender.CurrentItem = newItemToSelect;
                        }
                    }

                    return Task.CompletedTask;
                } );
            // When the question reports no success together with a message, that message is shown
            // in a separate dialog.
            if( !res.Item1 && res.Item2 != null )
            {
                MessageBoxCustomWindow.ShowCompositeConsoleDialog(
                    Window.GetWindow( this ),
                    Properties.Resources.SettingsAliases_deletingAlias,
                    res.Item2 );
            }
        }

        #endregion

        #region Filter

        public System.Windows.Input.ICommand FilterCmd { get; private set; }

        private bool CanFilterCmd(object obj)
        {
            return obj is GridControl;
        }

        /// <summary>
        /// Clears any active grid filter. An already empty filter is left untouched.
        /// </summary>
        private void OnFilterCmd(object obj)
        {
            var grid = (GridControl)obj;

            if( !string.IsNullOrEmpty( grid.FilterString ) )
            {
                grid.FilterString = "";
            }
        }

        #endregion

        #region ApplyCmd

        public System.Windows.Input.ICommand ApplyCmd { get; set; }

        /// <summary>
        /// Enabled only with a server and at least one pending change: a removed id in any set, or
        /// any tag, radio or group whose CheckIfChanged reports a change.
        /// </summary>
        private bool CanApplyCmd(object obj)
        {
            return m_server != null &&
                   ( m_removedTags.Any() ||
                     m_removedRadios.Any() ||
                     m_removedGroups.Any() ||
                     Tags.Any( x => x.CheckIfChanged() ) ||
                     Radios.Any( x => x.CheckIfChanged() ) ||
                     Groups.Any( x => x.CheckIfChanged() ) );
        }

        /// <summary>
        /// Sends tags, then radios, then groups, awaiting each call in turn with only changed items
        /// and the removed ids. It then reloads, which replaces all collections and clears the
        /// removal sets. If a call throws, the later calls and the reload do not run.
        /// </summary>
        private async void OnApplyCmd(object obj)
        {
            await m_server.ServerApi.UpdateRadioTags( 
                Tags.Where( x => x.CheckIfChanged() ).Select( x => x.ToDto() ).ToList(),
                m_removedTags.ToList(), 
                CancellationToken.None);

            await m_server.ServerApi.UpdateRadioAliases( 
                Radios.Where( x => x.CheckIfChanged() ).Select( x => x.ToDto() ).ToList(), 
                m_removedRadios.ToList(), 
                CancellationToken.None );

            await m_server.ServerApi.UpdateGroupAliases(
                Groups.Where( x => x.CheckIfChanged() ).Select( x => x.ToDto() ).ToList(),
                m_removedGroups.ToList(),
                CancellationToken.None );

            await LoadData();
        }

        #endregion

        #endregion

        #region Private fields

        /// <summary>
        /// Null until the DataContext is a DeviceServerWatch. It is also reset to null when the
        /// hosting window was closed and the control is shown again, which forces a reload.
        /// </summary>
        private DeviceServerWatch m_server;

        private DXTabItem m_radiosTab;
        private DXTabItem m_groupsTab;

        /// <summary>
        /// Remembers a tab selection requested before the template supplied the tab items.
        /// OnApplyTemplate applies it.
        /// </summary>
        private bool m_selectRadiosTab;
        private bool m_selectGroupsTab;

        private XGridControl m_radiosGrid;
        private XGridControl m_groupsGrid;

        /// <summary>
        /// Ids of items deleted since the last load that existed on the server. ApplyCmd sends them
        /// and LoadData clears them.
        /// </summary>
        private HashSet<int> m_removedTags = new HashSet<int>();
        private HashSet<int> m_removedRadios = new HashSet<int>();
        private HashSet<int> m_removedGroups = new HashSet<int>();

        #endregion

        #region Public and private methods

        #region .ctor

        /// <summary>
        /// Tags is assigned before any grid exists, so its change callback builds no columns yet.
        /// OnApplyTemplate rebuilds them later.
        /// </summary>
        public AliasesControl()
        {
            Tags = new ObservableCollection<AliasTag>();
            Radios = new ObservableCollection<RadioAliasRow>();
            Groups = new ObservableCollection<GroupAliasRow>();

            InitCommands();

            DataContextChanged += OnDataContextChanged;

            // Shared by the visibility handler and its local Closing handler. It records that the
            // window was closed since the control was last shown.
            bool wasClosed = false;
            IsVisibleChanged += ( sender, args ) =>
            {
                if( args.NewValue is bool b )
                {
                    // Each time the control becomes visible it hooks Closing on its current
                    // window. The handler unhooks itself when it fires.
                    if( b )
                    {
                        var w = Window.GetWindow( this );
                        if( w != null )
                        {
                            w.Closing += WOnClosing;
                        }

                        // After a close and reopen, m_server is nulled so the same-reference check
                        // in OnDataContextChanged does not skip the reload. The empty event args
                        // are fine because that method reads only DataContext.
                        if( wasClosed )
                        {
                            wasClosed = false;
                            m_server = null;
                            OnDataContextChanged( null, new System.Windows.DependencyPropertyChangedEventArgs() );
                        }

                        void WOnClosing(object s, CancelEventArgs a)
                        {
                            w.Closing -= WOnClosing;
                            wasClosed = true;
                        }
                    }
                }
            };
        }

        /// <summary>
        /// Tab items and grids exist only after the template is applied. Any tab selection
        /// requested earlier is honored here.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            m_radiosTab = GetTemplateChild( "PART_radiosTab" ) as DXTabItem;
            m_groupsTab = GetTemplateChild( "PART_groupsTab" ) as DXTabItem;

            if( m_selectRadiosTab && m_radiosTab != null )
            {
                m_radiosTab.IsSelected = true;
            }

            if( m_selectGroupsTab && m_groupsTab != null )
            {
                m_groupsTab.IsSelected = true;
            }

            m_radiosGrid = GetTemplateChild( "PART_RadiosGrid" ) as XGridControl;
            if( m_radiosGrid != null )
            {
                UiResourceLoader.InitDxControl(
                    new GALVETIX.Grid.WPF.UiResources(),
                    m_radiosGrid,
                    new UiResourcesForAliasesGrid() );

                // Best-fit is queued at Render priority after Loaded, so it runs once the grid has
                // rows to measure.
                m_radiosGrid.Loaded += ( sender, args ) =>
                {
                    Dispatcher.BeginInvoke(
                        (Action)(() =>
                        {
                            ( (TableView)m_radiosGrid.View ).BestFitColumns();
                        }),
                        System.Windows.Threading.DispatcherPriority.Render );
                };
            }

            m_groupsGrid = GetTemplateChild( "PART_GroupsGrid" ) as XGridControl;
            if( m_groupsGrid != null )
                UiResourceLoader.InitDxControl(
                    new GALVETIX.Grid.WPF.UiResources(),
                    m_groupsGrid,
                    new UiResourcesForAliasesGrid() );

            var tabControl = GetTemplateChild( "PART_tabControl" ) as NSTabControl;
            if( tabControl != null )
            {
                var groupsTab = GetTemplateChild( "PART_groupsTab" ) as DXTabItem;
                if( groupsTab != null )
                {
                    TabControlSelectionChangedEventHandler onSelectionChanged = null;
                    // The groups grid is best-fitted once, the first time its tab is selected. The
                    // handler then unsubscribes itself.
                    onSelectionChanged = ( sender, args ) =>
                    {
                        if( ReferenceEquals( tabControl.SelectedContainer, groupsTab ) &&
                            m_groupsGrid != null )
                        {
                            tabControl.SelectionChanged -= onSelectionChanged;
                            ( (TableView)m_groupsGrid.View ).BestFitColumns();
                        }
                    };
                    tabControl.SelectionChanged += onSelectionChanged;
                }
            }

            // Re-runs the tag sync against the grid that now exists. Tags may have been set before
            // the template was applied, when the grid was null and no columns could be built. Any
            // tag columns already present are dropped first, and the Add pass rebuilds one
            // column per tag, so columns are never duplicated.
            if( m_radiosGrid != null )
            {
                foreach( var tagColumn in m_radiosGrid.Columns.OfType<TagColumn>().ToList() )
                {
                    m_radiosGrid.Columns.Remove( tagColumn );
                }
            }
            // OldItems is null in this call, so no tag ids are recorded as removed. Only the Add
            // pass runs, over all current tags.
            TagsOnCollectionChanged( null, new NotifyCollectionChangedEventArgs( NotifyCollectionChangedAction.Add, Tags ) );
        }

        /// <summary>
        /// Each command pairs an execute handler with its can-execute check. The template binds to
        /// the public properties set here.
        /// </summary>
        private void InitCommands()
        {
            AddNewRadioCmd =
                CommandHelper.Instance.NewCmd(
                    OnAddNewRadioCmd,
                    CanAddNewRadioCmd );
            AddNewGroupCmd =
                CommandHelper.Instance.NewCmd(
                    OnAddNewGroupCmd,
                    CanAddNewGroupCmd );
            EditRadioRowCmd =
                CommandHelper.Instance.NewCmd(
                    OnEditRadioRow,
                    CanEditRadioRow );
            AddNewRadioTagCmd =
                CommandHelper.Instance.NewCmd(
                    OnAddNewRadioTagCmd,
                    CanAddNewRadioTagCmd );
            FilterCmd =
                CommandHelper.Instance.NewCmd(
                    OnFilterCmd,
                    CanFilterCmd );
            DeleteCmd =
                CommandHelper.Instance.NewCmd(
                    OnDeleteCmd,
                    CanDeleteCmd );
            RadioRowDoubleClickCmd =
                CommandHelper.Instance.NewCmd(
                    OnRadioRowDoubleClickCmd,
                    CanRadioRowDoubleClickCmd );
            CellClickCmd =
                CommandHelper.Instance.NewCmd(
                    OnCellClickCmd,
                    CanCellClickCmd );
            EditGroupRowCmd =
                CommandHelper.Instance.NewCmd(
                    OnEditGroupRow,
                    CanEditGroupRow );
            GroupRowDoubleClickCmd =
                CommandHelper.Instance.NewCmd(
                    OnGroupRowDoubleClickCmd,
                    CanGroupRowDoubleClickCmd );
            ApplyCmd =
                CommandHelper.Instance.NewCmd(
                    OnApplyCmd,
                    CanApplyCmd );
        }

        /// <summary>
        /// Selects the tab now if the template is applied, otherwise defers it. The flag is never
        /// reset, and if both flags are set the groups tab ends selected because it is applied
        /// second.
        /// </summary>
        public void SelectRadiosTab()
        {
            if( m_radiosTab != null )
            {
                m_radiosTab.IsSelected = true;
            }
            else
            {
                m_selectRadiosTab = true;
            }
        }

        public void SelectGroupsTab()
        {
            if( m_groupsTab != null )
            {
                m_groupsTab.IsSelected = true;
            }
            else
            {
                m_selectGroupsTab = true;
            }
        }

        #endregion

        /// <summary>
        /// Reloads only when the DataContext becomes a different DeviceServerWatch. Setting it to
        /// null or to another type keeps the current server and data.
        /// </summary>
        private async void OnDataContextChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs args)
        {
            if( ReferenceEquals( m_server, DataContext as DeviceServerWatch ) ||
                !( DataContext is DeviceServerWatch ) )
                return;

            m_server = DataContext as DeviceServerWatch;
            await LoadData();
        }

        /// <summary>
        /// Loads tags, radios and groups in turn, then rebuilds the collections. Tags are replaced
        /// first, and radio rows are built against a dictionary of the loaded tags keyed by Id.
        /// ToDictionary throws if two tags share an id.
        /// </summary>
        private async System.Threading.Tasks.Task LoadData()
        {
            if( m_server == null ) return;

            var tags = await m_server.ServerApi.LoadRadioTags( CancellationToken.None );
            var radios = await m_server.ServerApi.LoadRadioAliases( CancellationToken.None );
            var groups = await m_server.ServerApi.LoadGroupAliases( CancellationToken.None );

            Tags = new ObservableCollection<AliasTag>(
                tags.Select( x => new AliasTag( x ) ) );

            var tagsDict = tags.ToDictionary( x => x.Id, x => x );

            Radios = new ObservableCollection<RadioAliasRow>(
                radios.Select( x => new RadioAliasRow( x, tagsDict ) ) );

            Groups = new ObservableCollection<GroupAliasRow>(
                groups.Select( x => new GroupAliasRow( x ) ) );

            // The removal sets must be cleared after the collections are replaced. Replacing Tags
            // replays the old tags as removed, which adds their ids to m_removedTags.
            m_removedTags.Clear();
            m_removedRadios.Clear();
            m_removedGroups.Clear();
        }

        /// <summary>
        /// Does nothing until the radios grid exists. For each removed tag, it records the id if
        /// the tag was saved, drops its column, and removes the tag from every radio row. For each
        /// added tag, it appends a column.
        /// </summary>
        private void TagsOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if( m_radiosGrid != null )
            {
                if( e.OldItems != null )
                {
                    foreach( var old in e.OldItems.Cast<AliasTag>() )
                    {
                        if( !old.IsNew )
                        {
                            m_removedTags.Add( old.Id );
                        }

                        var column = m_radiosGrid.Columns.OfType<TagColumn>()
                            .FirstOrDefault( x => x.Id == old.Id );
                        if( column != null )
                        {
                            m_radiosGrid.Columns.Remove( column );
                        }

                        // Iterates the Radios collection current at the time of the call. During
                        // LoadData that is still the old rows, because Radios is replaced
                        // afterwards.
                        foreach( var radio in Radios )
                        {
                            var removedAliasTag = radio.Tags.FirstOrDefault( x => x.Id == old.Id );
                            if( removedAliasTag != null )
                            {
                                radio.Tags.Remove( removedAliasTag );
                            }
                        }
                    }
                }

                if( e.NewItems != null )
                {
                    foreach( var @new in e.NewItems.Cast<AliasTag>() )
                    {
                        @new.IsNew = @new.IsNew;

                        // Each cell binds to the row itself and to its BindingNotifier, so the
                        // cell re-evaluates when the row signals a change. The tag passed as
                        // ConverterParameter tells the converter which tag's value to show.
                        var column = new TagColumn( @new )
                        {
                            AllowEditing = DevExpress.Utils.DefaultBoolean.True,
                            AllowColumnFiltering = DevExpress.Utils.DefaultBoolean.False,
                            AllowAutoFilter = false,
                            CellTemplate = (System.Windows.DataTemplate)m_radiosGrid.FindResource( "AliasTagCellTemplate" ),
                            Binding = new System.Windows.Data.MultiBinding()
                            {
                                Bindings =
                                {
                                    new System.Windows.Data.Binding(),
                                    new System.Windows.Data.Binding( nameof(RadioAliasRow.BindingNotifier) )
                                },
                                ConverterParameter = @new,
                                Converter = new AliasRowToTagValueConverter()
                            }
                        };

                        m_radiosGrid.Columns.Add( column );

                        ( (TableView)m_radiosGrid.View ).BestFitColumns();
                    }
                }
            }
        }

        /// <summary>
        /// Merges the editor's tag list into Tags by matching Id. Per the callbacks given,
        /// unmatched old tags are removed, unmatched new ones added and matched ones updated in
        /// place. Removals and additions go through Tags, so columns and removal records follow.
        /// </summary>
        private void SyncTagsCollection(IEnumerable<AliasTag> resTags)
        {
            Helper.MergeLists<AliasTag, AliasTag>(
                Tags,
                resTags,
                (old, @new) => old.Id == @new.Id,
                old =>
                {
                    Tags.Remove( old );
                },
                @new =>
                {
                    Tags.Add( @new );
                },
                (old, @new) =>
                {
                    old.Update( @new );
                } );
        }

        /// <summary>
        /// Treats the focused row as selected. For example, A and B selected with C focused give
        /// three items, and nothing selected with a focused row gives one.
        /// </summary>
        private List<object> GetVisibleSelectedItems(XGridControl grid)
        {
            var res = new List<object>();

            res.AddRange( grid.SelectedItems.OfType<object>().ToList() );
            if( grid.CurrentItem != null && !grid.SelectedItems.Contains( grid.CurrentItem ) )
            {
                res.Add( grid.CurrentItem );
            }

            return res;
        }

        #region Show editors

        /// <summary>
        /// Returns the editor's row and tag list when it reports success, and (null, null)
        /// otherwise. Tags are passed to the editor only when showTags is set. The window has a
        /// fixed size and the shared add/edit title.
        /// </summary>
        private async Task<(RadioAliasRow, IEnumerable<AliasTag>)> ShowEditRadioAliasWindow(
            RadioAliasRow row,
            bool showTags,
            bool disableEditId = false,
            Func<RadioAliasRow, string> validate = null)
        {
            var content = new EditRadioAliasControl(
                row,
                showTags ? Tags : null,
                disableEditId,
                validate );

            var w = new GALVETIX.Controls.CustomWindow()
            {
                ShowFullScreenButton = false,
                ShowMinimizeButton = false,
                SizeToContent = System.Windows.SizeToContent.Manual,
                Width = 476,
                Height = 492,
                Content = content
            };

            w.SetBinding( Window.TitleProperty, new Bindings.SettingsAliases_AddOrEdit_header().ProvideBinding() );

            await ShowModalWindow( content, w, Window.GetWindow( this ) );

            if( content.Success )
            {
                return content.GetResult();
            }

            return default;
        }

        /// <summary>
        /// Same flow as the radio editor, but the window sizes to its content's height and only the
        /// row is returned, or null when the editor did not succeed.
        /// </summary>
        private async Task<GroupAliasRow> ShowEditGroupAliasWindow(
            GroupAliasRow row,
            bool disableEditId = false,
            Func<GroupAliasRow, string> validate = null)
        {
            var content = new EditGroupAliasControl(
                row,
                disableEditId,
                validate );

            var w = new GALVETIX.Controls.CustomWindow()
            {
                ShowFullScreenButton = false,
                ShowMinimizeButton = false,
                SizeToContent = System.Windows.SizeToContent.Height,
                Width = 476,
                Content = content
            };

            w.SetBinding( Window.TitleProperty, new Bindings.SettingsAliases_AddOrEdit_header().ProvideBinding() );

            await ShowModalWindow( content, w, Window.GetWindow( this ) );

            if( content.Success )
            {
                return content.GetResult();
            }

            return null;
        }

        /// <summary>
        /// Shows the window modelessly, with its owner disabled to mimic a modal dialog. It awaits
        /// a semaphore released by Closed, so the caller resumes only after the window closes while
        /// the UI thread keeps running. The finally block re-enables the owner even if showing
        /// fails.
        /// </summary>
        public static async Task ShowModalWindow(object content, Window w, Window owner)
        {
            w.Owner = owner;
            w.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;

            if( owner != null )
            {
                owner.IsEnabled = false;
            }
            try
            {
                using( var semaphore = new SemaphoreSlim( 0 ) )
                {
                    w.Closed += ( o, args ) => { semaphore.Release(); };

                    w.Show();

                    await semaphore.WaitAsync();
                }
            }
            finally
            {
                if( owner != null )
                {
                    owner.IsEnabled = true;
                }
            }
        }

        #endregion

        #endregion
    }
}
