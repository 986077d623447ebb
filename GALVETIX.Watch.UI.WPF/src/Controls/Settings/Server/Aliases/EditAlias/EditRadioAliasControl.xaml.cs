/*
 * Serves as the content of a dialog that edits a radio alias: its numeric id, its alias text and a
 * checklist of tags. The constructor turns the full tag catalogue into TagRow items, each checked
 * from the alias's own tag state or else from the tag's default value. The commands created in
 * InitCommands toggle, add, edit and delete tags. Add and edit go through ShowEditWindow, a nested
 * modal dialog. OkCmd runs the optional validator on GetResult, sets Success and closes the host
 * window. The caller then reads Success and GetResult. TagRow keeps its values as they were at
 * construction so CheckIfChanged can report edits.
 */
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Controls;
using GALVETIX.Grid.WPF;
using GALVETIX.Watch.UI.WPF.Controls.CustomMessageBox;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Aliases.Rows;
using GALVETIX.Watch.UI.WPF.Properties;
using GALVETIX.Watch.UI.WPF.Properties.Bindings;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.ObjectModel;
using DevExpress.Xpf.Grid;
using Res = GALVETIX.Watch.UI.WPF.Properties.Resources;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Aliases.EditAlias
{
    internal class EditRadioAliasControl : UserControl
    {
        /// <summary>
        /// Fixed once, from the constructor's readonlyId argument.
        /// </summary>
        public bool ReadonlyId { get; }
        /// <summary>
        /// Set to true only by OkCmd after validation passes, and set to false by CancelCmd. It
        /// stays false if the window is closed any other way.
        /// </summary>
        public bool Success { get; private set; }
        /// <summary>
        /// Stored as a double, but GetResult casts it to int, which truncates: 12.9 becomes 12.
        /// </summary>
        public double RadioId
        {
            get { return (double)GetValue(RadioIdProperty); }
            set { SetValue(RadioIdProperty, value); }
        }

        public static readonly DependencyProperty RadioIdProperty =
            DependencyProperty.Register("RadioId", typeof(double), typeof(EditRadioAliasControl), new PropertyMetadata(default(double)));

        public string Alias
        {
            get { return (string)GetValue(AliasProperty); }
            set { SetValue(AliasProperty, value); }
        }

        public static readonly DependencyProperty AliasProperty =
            DependencyProperty.Register("Alias", typeof(string), typeof(EditRadioAliasControl), new PropertyMetadata(null));

        public ObservableCollection<TagRow> Tags
        {
            get { return (ObservableCollection<TagRow>)GetValue(TagsProperty); }
            set { SetValue(TagsProperty, value); }
        }

        public static readonly DependencyProperty TagsProperty =
            DependencyProperty.Register("Tags", typeof(ObservableCollection<TagRow>), typeof(EditRadioAliasControl), new PropertyMetadata(null));

        public TagRow SelectedTagRow
        {
            get { return (TagRow)GetValue(SelectedTagRowProperty); }
            set { SetValue(SelectedTagRowProperty, value); }
        }

        public static readonly DependencyProperty SelectedTagRowProperty =
            DependencyProperty.Register("SelectedTagRow", typeof(TagRow), typeof(EditRadioAliasControl), new PropertyMetadata(null));
        public ICommand RowDoubleClickCmd { get; set; }

        /// <summary>
        /// Accepts only RowDoubleClickEventArgs, which keeps the cast in OnRowDoubleClickCmd valid.
        /// </summary>
        bool CanRowDoubleClickCmd(object obj)
        {
            return obj is RowDoubleClickEventArgs;
        }

        /// <summary>
        /// A double-click inside a row cell of a TableView toggles that row's Checked flag. When
        /// the hit column's parent is a grid whose current item is a TagRow, the edit dialog then
        /// opens as well. OnEditCmd is async void, so it is started here and not awaited.
        /// </summary>
        void OnRowDoubleClickCmd(object obj)
        {
            var e = (RowDoubleClickEventArgs)obj;
            var hitInfo = e.HitInfo as TableViewHitInfo;
            if (hitInfo != null)
            {
                var view = e.Source as TableView;
                if (view != null)
                {
                    if (hitInfo.InRowCell)
                    {
                        var item = view.Grid.GetRow(hitInfo.RowHandle) as TagRow;
                        if (item != null)
                            item.Checked = !item.Checked;
                    }
                }
            }
            // Any missing HitInfo or Column yields null, which CanEditCmd rejects.
            if (CanEditCmd(e.HitInfo?.Column?.Parent))
                OnEditCmd(e.HitInfo.Column.Parent);
        }
        public ICommand AddCmd { get; set; }
        bool CanAddCmd(object obj) => true;
        /// <summary>
        /// The new id is the largest existing Id plus one, or 1 when Tags is null or empty, because
        /// DefaultIfEmpty supplies 0. For ids 3 and 7 the new id is 8. The name index is Count + 1,
        /// so with two tags the default name is formatted with 3.
        /// </summary>
        async void OnAddCmd(object obj)
        {
            int id;
            if (Tags != null)
            {
                id = Tags.Select(x => x.Id).DefaultIfEmpty().Max(x => x);
            }
            else
            {
                id = 0;
            }

            int index;
            if (Tags != null)
            {
                index = Tags.Count + 1;
            }
            else
            {
                index = 1;
            }
            // The bool argument selects the (int, string, bool) constructor, so the stub starts
            // unchecked with no default value. IsNew makes CheckIfChanged and ToAliasTag mark it
            // as new.
            var stubItem = new TagRow(id + 1, string.Format(Res.SettingsAliases_AddOrEditTag_defaultName, index), false)
            {
                IsNew = true
            };
            // The row is added only when the dialog returns one; a cancelled dialog returns null
            // and nothing is added.
            var res = await ShowEditWindow(stubItem, Window.GetWindow(this));
            if (res != null)
                Tags?.Add(res);
        }


        public ICommand EditCmd { get; set; }
        bool CanEditCmd(object obj) => obj is XGridControl grid && grid.CurrentItem is TagRow;
        /// <summary>
        /// Update copies the edited values onto the existing row, so the grid sees them through
        /// PropertyChanged. The row keeps its Id, IsNew flag and initial snapshot.
        /// </summary>
        async void OnEditCmd(object obj)
        {
            var grid = (XGridControl)obj;
            var row = (TagRow)grid.CurrentItem;
            var res = await ShowEditWindow(row, Window.GetWindow(this));
            if (res != null)
                row.Update(res);
        }

        public ICommand DeleteCmd { get; set; }
        bool CanDeleteCmd(object obj) => obj is XGridControl grid && grid.CurrentItem is TagRow;
        /// <summary>
        /// The confirmation text names the current row, and the removal is handed to the helper as
        /// a callback. When the helper returns Item1 false with a non-null Item2, that text is
        /// shown in a follow-up dialog.
        /// </summary>
        async void OnDeleteCmd(object obj)
        {
            var res = await MessageBoxCustomWindow.ShowCompositeConsoleDeleteQuestion(
                Window.GetWindow(this),
                Res.SettingsAliases_DeleteTagHeader,
                string.Format(Res.SettingsAliases_DeleteTagSure, ((obj as XGridControl)?.CurrentItem as TagRow)?.Name),
                () =>
                {
                    // Reads grid.CurrentItem again when the callback runs, not when the question
                    // was built.
                    var grid = (XGridControl)obj;
                    Tags.Remove((TagRow)grid.CurrentItem);
                    return Task.CompletedTask;
                });
            if (!res.Item1 && res.Item2 != null)
                MessageBoxCustomWindow.ShowCompositeConsoleDialog(Window.GetWindow(this), Res.SettingsAliases_DeleteTagSure, res.Item2);

        }

        public ICommand CellClickCmd { get; set; }

        bool CanCellClickCmd(object obj)
        {
            return obj is TagRow;
        }

        /// <summary>
        /// Toggles a TagRow passed in directly as the parameter, as opposed to the hit-test path
        /// used for double-clicks.
        /// </summary>
        void OnCellClickCmd(object obj)
        {
            var item = (TagRow)obj;
            item.Checked = !item.Checked;
        }

        public ICommand CheckAllCmd { get; set; }

        /// <summary>
        /// Enabled only while at least one tag is unchecked; with no Tags collection it is
        /// disabled.
        /// </summary>
        bool CanCheckAllCmd(object obj)
        {
            if (Tags != null)
                return Tags.Any(x => !x.Checked);
            return false;
        }

        void OnCheckAllCmd(object obj)
        {
            foreach (var item in Tags)
                item.Checked = true;
        }

        public ICommand UnCheckAllCmd { get; set; }

        /// <summary>
        /// Enabled only while at least one tag is checked, the mirror image of CanCheckAllCmd.
        /// </summary>
        bool CanUnCheckAllCmd(object obj)
        {
            if (Tags != null)
                return Tags.Any(x => x.Checked);
            return false;
        }

        void OnUnCheckAllCmd(object obj)
        {
            foreach (var item in Tags)
                item.Checked = false;
        }

        public ICommand OkCmd { get; set; }

        bool CanOkCmd(object obj) => true;
        /// <summary>
        /// The validator sees only the alias part of GetResult, with its checked tags. If there is
        /// no validator the error is null, which counts as passing. A non-blank error is shown as
        /// an error dialog, and the window stays open with Success unchanged.
        /// </summary>
        void OnOkCmd(object obj)
        {
            var validateError = m_validate?.Invoke(GetResult().Item1);
            if (string.IsNullOrWhiteSpace(validateError))
            {
                Success = true;
                Window.GetWindow(this)?.Close();
            }
            else
            {
                MessageBoxCustomWindow.ShowCompositeConsoleDialog(Window.GetWindow(this), null, validateError, MessageBoxWindowType.Error);
            }
        }

        public ICommand CancelCmd { get; set; }

        bool CanCancelCmd(object obj) => true;
        void OnCancelCmd(object obj)
        {
            Success = false;
            Window.GetWindow(this)?.Close();
        }

        private readonly Func<RadioAliasRow, string> m_validate;
        /// <summary>
        /// Each catalogue tag is checked if newItem has a tag with the same Id and that tag is
        /// checked. Otherwise it is checked only if DefaultValue is a boxed true. A DefaultValue of
        /// true gives a checked tag, while a string or null gives an unchecked one. InitCommands
        /// runs last, after all state has been set.
        /// </summary>
        public EditRadioAliasControl(RadioAliasRow newItem, ObservableCollection<AliasTag> tags,
            bool readonlyId = false,
            Func<RadioAliasRow, string> validate = null)
        {
            this.m_validate = validate;
            Tags = new ObservableCollection<TagRow>();

            foreach (var tag in tags)
                Tags.Add(new TagRow(tag, newItem.Tags.FirstOrDefault(x => x.Id == tag.Id)?.Checked ??
                                         (tag.DefaultValue as bool?) == true));

            RadioId = newItem.Id;
            Alias = newItem.Alias;
            m_createAlias = newItem.CreateAlias;
            ReadonlyId = readonlyId;
            m_isNew = newItem.IsNew;

            InitCommands();

        }

        void InitCommands()
        {
            RowDoubleClickCmd = CommandHelper.Instance.NewCmd(OnRowDoubleClickCmd, CanRowDoubleClickCmd);
            AddCmd = CommandHelper.Instance.NewCmd(OnAddCmd, CanAddCmd);
            EditCmd = CommandHelper.Instance.NewCmd(OnEditCmd, CanEditCmd);
            DeleteCmd = CommandHelper.Instance.NewCmd(OnDeleteCmd, CanDeleteCmd);
            CheckAllCmd = CommandHelper.Instance.NewCmd(OnCheckAllCmd, CanCheckAllCmd);
            UnCheckAllCmd = CommandHelper.Instance.NewCmd(OnUnCheckAllCmd, CanUnCheckAllCmd);
            OkCmd = CommandHelper.Instance.NewCmd(OnOkCmd, CanOkCmd);
            CancelCmd = CommandHelper.Instance.NewCmd(OnCancelCmd, CanCancelCmd);
            CellClickCmd = CommandHelper.Instance.NewCmd(OnCellClickCmd, CanCellClickCmd);
        }



        /// <summary>
        /// Kept only so GetResult can pass it to the new RadioAliasRow.
        /// </summary>
        private readonly Func<int, string> m_createAlias;
        private readonly bool m_isNew;

        /// <summary>
        /// Builds a new RadioAliasRow from the current values, whose Tags receive copies of the
        /// checked rows only. The second element holds every tag, checked or not, converted through
        /// ToAliasTag and wrapped in new AliasTag instances. Because these are copies, changes the
        /// caller makes to the result do not reach the rows in this dialog.
        /// </summary>
        public (RadioAliasRow, IEnumerable<AliasTag>) GetResult()
        {
            var resultItem = new RadioAliasRow((int)RadioId, m_createAlias, Alias);
            var tagsColl = new List<AliasTag>(Tags?.Count ?? 0);
            resultItem.IsNew = m_isNew;

            if (Tags != null)
            {
                foreach (var item in Tags.Where(x => x.Checked))
                    resultItem.Tags.Add(new TagRow(item));
                foreach (var item in Tags)
                    tagsColl.Add(new AliasTag(item.ToAliasTag()));
            }
            return (resultItem, tagsColl);
        }


        /// <summary>
        /// Shared by Add and Edit. It opens EditTagControl in a fixed-size window without minimize
        /// or full-screen buttons and with a bound title, then awaits
        /// AliasesControl.ShowModalWindow. It returns EditTagControl's result only when that
        /// control reports Success, and null otherwise.
        /// </summary>
        public static async Task<TagRow> ShowEditWindow(TagRow src, Window owner)
        {
            var content = new EditTagControl(src);
            var window = new CustomWindow()
            {
                ShowMinimizeButton = false,
            };
            window.ShowFullScreenButton = false;
            window.SetBinding(Window.TitleProperty, new SettingsAliases_AddOrEditTag_header().ProvideBinding());
            window.ResizeMode = ResizeMode.NoResize;
            window.Content = content;
            await AliasesControl.ShowModalWindow(content, window, owner);
            if (content.Success)
            {
                return content.GetResult();
            }
            else
            {
                return null;
            }
        }

    }

    /// <summary>
    /// Raises PropertyChanged for Name and Checked so bound grid cells update. The m_init fields
    /// hold the values captured at construction for change detection.
    /// </summary>
    public class TagRow : INotifyPropertyChanged
    {
        /// <summary>
        /// Assigns the name field directly, so no change notification is raised, and leaves Checked
        /// false.
        /// </summary>
        public TagRow(int id, string name, object defaultValue = null)
        {
            Id = id;
            m_initDefaultValue = m_defaultValue = defaultValue;
            m_initName = m_name = name;
        }

        public TagRow(AliasTag tag, bool value)
        {
            Id = tag.Id;
            m_initName = Name = tag.Name;
            m_initChecked = Checked = value;
            m_initDefaultValue = m_defaultValue = tag.DefaultValue;
        }
        /// <summary>
        /// The snapshot is taken from src's current values, so the copy reports a change only if
        /// IsNew is set, even when src had already been edited.
        /// </summary>
        public TagRow(TagRow src)
        {
            Id = src.Id;
            m_initName = Name = src.Name;
            m_initChecked = Checked = src.Checked;
            m_initDefaultValue = m_defaultValue = src.m_defaultValue;
            IsNew = src.IsNew;
        }

        /// <summary>
        /// Leaves the default value null, so ToAliasTag passes null as the default.
        /// </summary>
        public TagRow(int tag, string name, bool value)
        {
            Id = tag;
            m_initName = Name = name;
            m_initChecked = Checked = value;
        }
        public AliasTag ToAliasTag() => new AliasTag(Id, Name, m_defaultValue)
        {
            IsNew = IsNew
        };

        /// <summary>
        /// Leaves the snapshot untouched, so CheckIfChanged still compares against the values at
        /// construction.
        /// </summary>
        public void Update(TagRow src)
        {
            Name = src.Name;
            Checked = src.Checked;
            m_defaultValue = src.m_defaultValue;
        }

        public int Id { get; set; }
        public string Name
        {
            get => m_name;
            set => SetField(ref m_name, value);
        }

        public bool Checked
        {
            get => m_checked;
            set => SetField(ref m_checked, value);
        }

        /// <summary>
        /// Renaming "A" to "B" and back to "A" reports no change unless IsNew is set.
        /// Equals(object, object) compares the default values and copes with nulls.
        /// </summary>
        public bool CheckIfChanged()
        {
            return IsNew || m_initName != Name || m_initChecked != Checked || !Equals(m_initDefaultValue, m_defaultValue);
        }

        public bool IsNew = false;
        private object m_initDefaultValue;
        private object m_defaultValue;
        private string m_name;
        private string m_initName;
        private bool m_checked;
        private bool m_initChecked;
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// When the new value equals the old one it returns false and raises nothing, so setting
        /// Checked to true twice raises a single notification.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }
    }
}
