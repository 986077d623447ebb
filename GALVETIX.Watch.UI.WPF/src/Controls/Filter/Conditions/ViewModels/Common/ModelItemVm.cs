/*
 * Wraps a filter-condition model of type T so an editable combo-box item can show and change it,
 * moving values through the FromModelToUi and FromUiToModel hooks. BeginEdit must run first,
 * because it builds m_default, the reset copy of the model that HasChanged compares against and
 * RollBackEdit loads into the UI. EndEdit and UpdateModelFromUi write the UI back into the model
 * and raise its change event, unless the UI has errors. Any weak event it receives makes the item
 * localize again.
 */
using System;
using System.Windows;
using GALVETIX.Shared.Common;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Common;
using GALVETIX.Watch.UI.WPF.Controls.ExpandableCurvedComboBox;

namespace GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Common
{
    public class ModelItemVm<T> : ExpandableItemVm,
        IWeakEventListener,
        IDisposable
        where T : ModelItem, new()
    {
        /// <summary>
        /// Set by BeginEdit to a copy of the model after ResetValues; it stays null until then.
        /// </summary>
        protected T m_default;

        protected ModelItemVm(T model, Func<string> nameFactory) : base(nameFactory, model)
        {
            if (model == null)
                throw new ArgumentNullException(nameof(model));
        }

        public T Model => (T) ModelObj;

        public override void UpdateUiFromModel()
        {
            FromModelToUi(Model);
        }

        protected virtual void FromModelToUi(T source)
        {
        }

        protected virtual void FromUiToModel(T target)
        {
            // Derived classes extend this to write their own fields; the base writes only the
            // enabled flag, which is true exactly when IsAllSelected is false.
            target.IsEnabled = IsEnabled();
        }

        protected virtual bool IsEnabled()
        {
            return !IsAllSelected;
        }

        public override void BeginEdit()
        {
            // The snapshot is reset to default values, so HasChanged measures change against
            // defaults, not against the state when editing began.
            m_default = ModelItem.CreateCopy(Model);
            m_default.ResetValues();

            // The UI is filled from the model before base.BeginEdit and UpdateInfo run.
            FromModelToUi(Model);
            base.BeginEdit();
            UpdateInfo();
        }

        public override void UpdateModelFromUi()
        {
            // With errors, the model is left untouched and no change event is raised.
            if (HasErrors)
                return;

            FromUiToModel(Model);
            Model.RaiseChanged(null);
        }

        public override bool HasChanged()
        {
            // Uses T's Equals against the reset snapshot.
            return !Model.Equals(m_default);
        }

        public override void UpdateInfo()
        {
        }

        public override void EndEdit()
        {
            // On errors the edit is cancelled instead of written, but base.EndEdit runs in both
            // cases.
            if (HasErrors)
                CancelEdit();
            else
            {
                FromUiToModel(Model);
                Model.RaiseChanged(null);
            }

            base.EndEdit();
        }

        public override void RollBackEdit()
        {
            // Only the UI is reset to defaults; the model changes on a later UpdateModelFromUi or
            // EndEdit.
            FromModelToUi(m_default);
            UpdateInfo();
        }

        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            Localize();
            return true;
        }

        #region IDisposable

        public void Dispose()
        {
        }

        #endregion
    }
}
