/*
 * Wraps an existing ActionInfo as a list entry with edit and remove commands. The base is built
 * from the wrapped action's command, caption, id, icon and target, with null as the last base
 * argument, and the wrapped action stays reachable as MainCmd. IsReadOnly, IsActionsVisible and
 * IsSelected raise change notifications only when their value really changes. Setting IsReadOnly
 * also sets IsActionsVisible to Hidden when read-only and to Visible otherwise.
 */
using System.Windows;
using System.Windows.Input;
using GALVETIX.Common.WPF.ViewModel;




namespace GALVETIX.Watch.WidgetFactory.Controls.ViewModels
{
   public class ActionInfoEditRemove : ActionInfo
    {
        private bool m_isReadOnly;
        /// <summary>
        /// Starts at the enum default, Visible (value 0). Because IsReadOnly also starts false,
        /// assigning false to it changes nothing and raises no notification.
        /// </summary>
        private Visibility m_isActionsVisible;
        private bool m_isSelected;

        public bool IsReadOnly
        {
            get => m_isReadOnly;

            set
            {
                if( value != m_isReadOnly )
                {
                    m_isReadOnly = value;
                    OnPropertyChanged("IsReadOnly");
                    IsActionsVisible = (value) ? Visibility.Hidden : Visibility.Visible;
                }
            }
        }
        public Visibility IsActionsVisible
        {
            get => m_isActionsVisible;

            set
            {
                if( m_isActionsVisible != value )
                {
                    m_isActionsVisible = value;
                    OnPropertyChanged("IsActionsVisible");
                }
            }
        }
        public bool IsSelected
        {
            get => m_isSelected;

            set
            {
                if( value != m_isSelected )
                {
                    m_isSelected = value;
                    OnPropertyChanged("IsSelected");
                }
            }
        }
        public ActionInfoEditRemove( ActionInfo mainCmd ) : base(mainCmd.Cmd, mainCmd.Caption, mainCmd.Id, mainCmd.Icon, mainCmd.Target, null)
        {
            MainCmd = mainCmd;
        }

        public ActionInfo MainCmd {get;}
        public ICommand EditCmd {get;set;}
        public ICommand RemoveCmd {get;set;}

    }  //  End class ActionInfoEditRemove
}  //  End namespace GALVETIX.Watch.WidgetFactory.Controls.ViewModels
