/*
 * Dialog content for naming a tag. TagName and DefaultValue are dependency properties for binding,
 * and the id and IsNew flag are kept in fields. Both public constructors chain to the private one,
 * which creates the OK and Cancel commands. OK sets Success, Cancel clears it, and each closes the
 * hosting window. GetResult then packs the id, current name, default value and IsNew flag into a
 * new TagRow.
 */
using GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Aliases.Rows;

using System.Windows;
using System.Windows.Controls;

using static GALVETIX.Common.WPF.Framework.Commands.CommandHelper;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Aliases.EditAlias
{
    internal class EditTagControl : UserControl
    {
        #region Properties

        private int m_id;
        public bool m_isNew;

        public string TagName
        {
            get => (string) GetValue(TagNameProperty);
            set => SetValue(TagNameProperty, value);
        }

        public object DefaultValue
        {
            get => GetValue(DefaultValueProperty);
            set => SetValue(DefaultValueProperty, value);
        }

        public bool Success { get; private set; }

        public static readonly DependencyProperty TagNameProperty = DependencyProperty.Register("TagName", typeof(string), typeof(EditTagControl), new PropertyMetadata());
        /// <summary>
        /// DefaultValue is typed object, but its metadata default is a boxed false.
        /// </summary>
        public static readonly DependencyProperty DefaultValueProperty = DependencyProperty.Register("DefaultValue", typeof(object), typeof(EditTagControl), new PropertyMetadata(default(bool)));
        #endregion

        #region Commands
        
        public System.Windows.Input.ICommand OkCmd { get; set; }

        bool CanOkCmd(object obj)
        {
            return true;
        }

        /// <summary>
        /// Unlike the group alias editor, OK runs no validation before closing.
        /// </summary>
        void OnOkCmd(object obj)
        {
            Success = true;
            Window.GetWindow(this)?.Close();
        }

        public System.Windows.Input.ICommand CancelCmd { get; set; }

        bool CanCancelCmd(object obj)
        {
            return true;
        }

        void OnCancelCmd(object obj)
        {
            Success = false;
            Window.GetWindow(this)?.Close();
        }

        #endregion

        /// <summary>
        /// Commands are created before either public constructor body runs, because the command
        /// properties raise no change notification.
        /// </summary>
        private EditTagControl()
        {
            OkCmd = Instance.NewCmd(OnOkCmd, CanOkCmd);
            CancelCmd = Instance.NewCmd(OnCancelCmd, CanCancelCmd);
        }

        /// <summary>
        /// From a TagRow, only Id, IsNew and Name are copied; DefaultValue keeps its false metadata
        /// default.
        /// </summary>
        public EditTagControl(TagRow tag)
            : this()
        {
            m_id = tag.Id;
            m_isNew = tag.IsNew;

            TagName = tag.Name;
        }
        /// <summary>
        /// This overload leaves m_isNew false, and a null defaultValue is stored as null in place
        /// of the false default.
        /// </summary>
        public EditTagControl(int id,
            string name,
            object defaultValue = null)
            :this()
        {
            m_id = id;
            TagName = name;
            DefaultValue = defaultValue;
        }

        #region Export

        public TagRow GetResult()
        {
            return new TagRow (m_id, TagName, DefaultValue)
            {
                IsNew = m_isNew,
            };
        }

        #endregion
    }
}
