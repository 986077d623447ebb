/*
 * Tracks one edit session on a cloneable model. Begin keeps the model, a clone taken before
 * editing and the model's enabled state. One of the End methods then reapplies the enabled state
 * and calls onChanged when that state or the model differs from what Begin saw. Both callbacks run
 * either directly or through Framework.UI.SendNormal, depending on the constructor flag.
 */
using GALVETIX.Watch.UI.WPF.Framework;
using System;
using System.Collections.Generic;

namespace GALVETIX.Watch.UI.WPF.Network.Controls.ObjectTreeConfig
{
    public class BeginEndEdit<T> where T : ICloneable
    {
        private readonly Predicate<T> m_getIsEnabled;
        private readonly Action<T, bool> m_setIsEnabled;
        private readonly bool m_sendActionOnUiThread;
        private readonly IEqualityComparer<T> m_comparer;

        public T Model { get; private set; }
        public T Copy { get; private set; }
        public bool IsInEdit { get; private set; }
        private bool m_prevIsEnabled;

        public BeginEndEdit(Predicate<T> getIsEnabled, Action<T, bool> setIsEnabled, IEqualityComparer<T> comparer, bool sendActionOnUiThread)
        {
            m_getIsEnabled = getIsEnabled;
            m_setIsEnabled = setIsEnabled;
            m_sendActionOnUiThread = sendActionOnUiThread;
            // A null comparer falls back to EqualityComparer<T>.Default, which uses T's Equals.
            m_comparer = comparer ?? EqualityComparer<T>.Default;
        }

        /// <summary>
        /// Here the enabled state is always true and setting it does nothing, so only the comparer
        /// decides whether onChanged runs.
        /// </summary>
        public BeginEndEdit(IEqualityComparer<T> comparer, bool sendActionOnUiThread) : this(_ => true, (_, __) => { }, comparer, sendActionOnUiThread)
        {
        }

        public void Begin(T model)
        {
            IsInEdit = true;
            Model = model;
            // The clone is taken before any editing, so EndInside can compare it with the model
            // that was edited in place.
            Copy = (T)model.Clone();
            m_prevIsEnabled = m_getIsEnabled(Model);
        }

        public void EndInside(Action<T> onChanged)
        {
            if (!IsInEdit) return;

            var isEnabled = m_getIsEnabled(Model);

            Invoke(() => m_setIsEnabled(Model, isEnabled), m_sendActionOnUiThread);

            if (m_prevIsEnabled != isEnabled || !m_comparer.Equals(Copy, Model))
                Invoke(() => onChanged(Model), m_sendActionOnUiThread);
        }

        public void EndOutside(T result, Action<T> onChanged)
        {
            if (!IsInEdit) return;

            var isEnabled = m_getIsEnabled(result);
            // changed is computed before Model is replaced, so it compares the result with the
            // model given to Begin, not with Copy.
            var changed = !m_comparer.Equals(result, Model);

            Model = result;
       
            Invoke(() => m_setIsEnabled(Model, isEnabled), m_sendActionOnUiThread);

            if (m_prevIsEnabled != isEnabled | changed)
                Invoke(() => onChanged(Model), m_sendActionOnUiThread);
        }

        private void Invoke(Action action, bool onUi)
        {
            if (onUi) Framework.UI.SendNormal(action);
            else action();
        }
    }
}
