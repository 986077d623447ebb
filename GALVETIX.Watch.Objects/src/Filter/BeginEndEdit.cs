/*
 * Tracks one edit session over a StructureModel. Begin snapshots the model, and EndInside compares
 * the snapshot's WatchKeys against the live ones, then raises one keys-changed event on the model
 * when any key was added or removed. That notification runs either directly or through a UI
 * dispatcher given at construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GALVETIX.Common.Interfaces;
using GALVETIX.Watch.Materials.Infrastructure.DataStructures;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.StructureV2;
using GALVETIX.Watch.Objects.Rest.Data;

namespace GALVETIX.Watch.Objects.Filter
{
    public class BeginEndEdit
    {
        public StructureModel Model { get; private set; } = null;

        public StructureModel Copy { get; private set; } = null;

        public bool IsInEdit { get; private set; } = false;
        private Action<Action> m_dispatchToUi = null;

        public BeginEndEdit(Action<Action> dispatchToUi = null)
        {
            m_dispatchToUi = dispatchToUi;
        }

        /// <summary>
        /// A Begin during an open session is ignored, so the snapshot stays the one taken by the
        /// first call.
        /// </summary>
        public void Begin(StructureModel model)
        {
            if (IsInEdit)
                return;

            IsInEdit = true;
            Model = model;
            Copy = Conditions.Models.Common.ModelItem.CreateCopy(Model);
        }

        public void EndInside(bool onUi = false)
        {
            if (!IsInEdit)
                return;

            List<WatchKey> added = new List<WatchKey>();
            List<WatchKey> removed = new List<WatchKey>();

            // The snapshot is the first list and the live model the second, and the callbacks
            // collect the items MergeLists reports into removed and added.
            Helper.MergeLists(Copy.WatchKeys, Model.WatchKeys,
                null,
                item => { removed.Add(item); return true; },
                item => added.Add(item),
                null);

            Invoke(() =>
            {
                var isEnabled = Copy.IsEnabled;
                var enabledNow = Model.IsEnabled;

                var isTheNumberOfKeysChanged = added.Any() || removed.Any();

                // No event is raised when both lists are empty.
                if (isTheNumberOfKeysChanged)
                {
                    Model.RaiseChanged(SeKeysChangedEventArgs.FromAddedAndRemoved(added, removed));
                }
            }, onUi);

            // The flag is cleared only after Invoke returns, so if the dispatch throws, the
            // session stays open.
            IsInEdit = false;
        }

        /// <summary>
        /// With onUi true a dispatcher is required and InvalidOperationException is thrown without
        /// one. Otherwise the action runs on the caller's thread.
        /// </summary>
        private void Invoke(Action action, bool onUi)
        {
            if (onUi)
            {
                if (m_dispatchToUi == null)
                    throw new InvalidOperationException();

                m_dispatchToUi.Invoke(action);
            }
            else
                action.Invoke();
        }
    }
}
