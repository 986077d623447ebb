/*
 * Base for filter view models. The constructor asks the subclass for its condition view models,
 * calls BeginEdit on each and subscribes to ValueChanged. Each change ends that condition's edit,
 * raises FilterChanged and recomputes CanReset from the conditions' HasChanged. ResetCmd rolls
 * every condition back. Subclasses supply the conditions and the width and visibility hooks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Watch.Objects.Filter;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.UI.WPF.Controls.ExpandableCurvedComboBox;

namespace GALVETIX.Watch.UI.WPF.Controls.Filter
{
    public abstract class FilterViewModel : INotifyPropertyChanged, IWeakEventListener, IDisposable
    {
        protected FilterModel m_model;
        protected FilterViewModel m_defaultVm;
        protected List<ExpandableItemVm> m_conditions;
        private EventHandler m_filterChangedEventHandler;

        protected abstract List<ExpandableItemVm> GetConditions(FilterModel model,
            ITree<IData> tree = null);

        protected abstract void RefreshFilterWidth();

        protected abstract void RefreshVisibility();

        public FilterViewModel(FilterModel model,
            ITree<IData> tree = null)
        {
            m_model = model ?? throw new ArgumentNullException(nameof(model));
            // This is a virtual call from the constructor, so the derived override runs before the
            // derived constructor body.
            m_conditions = GetConditions(model, tree);

            foreach (var expandableItemVm in m_conditions)
            {
                expandableItemVm.BeginEdit();
                // Removing the handler before adding it leaves one subscription per instance, even
                // if a condition appears twice in the list.
                expandableItemVm.ValueChanged -= ModelChangedListener;
                expandableItemVm.ValueChanged += ModelChangedListener;
            }

            Localize();
            SetCanReset();
        }

        #region Events

        public event EventHandler FilterChanged
        {
            add { m_filterChangedEventHandler += value; }
            remove { m_filterChangedEventHandler -= value; }
        }

        protected void OnFilterChanged()
        {
            // The handler is copied to a local so that an unsubscribe between the check and the
            // call cannot leave a null delegate.
            EventHandler eh = m_filterChangedEventHandler;
            if (eh != null) eh(this, EventArgs.Empty);
        }

        #endregion

        #region Properties

        private bool m_canReset;

        public bool CanReset
        {
            get { return m_canReset; }
            set { m_canReset = value;}
        }

        public string Name
        {
            get { return m_model.Name; }
            set { m_model.Name = value; }
        }

        public FilterModel Model
        {
            get { return m_model; }
        }

        public IEnumerable<ExpandableItemVm> Conditions => m_conditions;

        #endregion

        #region Command

        private ICommand m_resetCmd;
        public ICommand ResetCmd
        {
            get
            {
                // Created on first access and then reused. Its availability reads CanReset, whose
                // setter raises no PropertyChanged.
                return m_resetCmd ?? (m_resetCmd = CommandHelper.Instance.NewCmd(OnResetCmd, CanResetCmd));
            }
        }

        protected virtual void OnResetCmd(object arg)
        {
            foreach (var expandableItemVm in m_conditions)
            {
                expandableItemVm.RollBackEdit();
            }

            // Cleared directly after the rollback rather than recomputed from HasChanged.
            CanReset = false;
        }

        private bool CanResetCmd(object arg)
        {
            return CanReset;
        }

        #endregion

        #region Method

        public virtual void SetCanReset()
        {
            var canReset = false;
            foreach (var condition in Conditions)
            {
                // Once true, the || short-circuits, so HasChanged is not called on the remaining
                // conditions.
                canReset = canReset || condition.HasChanged();
            }

            CanReset = canReset;
        }

        public virtual void EndEdit()
        {
            foreach (var expandableItemVm in Conditions)
            {
                expandableItemVm.EndEdit();
            }
        }

        #endregion

        #region EventHandler

        /// <summary>
        /// The sender's edit is ended before FilterChanged is raised and CanReset is recomputed, so
        /// both see the committed value. Senders that are not ExpandableItemVm skip only that first
        /// step.
        /// </summary>
        protected virtual void  ModelChangedListener(object sender, PropertyChangedEventArgs e)
        {
            (sender as ExpandableItemVm)?.EndEdit();
            OnFilterChanged();
            SetCanReset();
        }

        protected void Localize()
        {
        }

        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            Localize();
            return true;
        }

        #endregion

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        public void Dispose()
        {
        }
    }
}
