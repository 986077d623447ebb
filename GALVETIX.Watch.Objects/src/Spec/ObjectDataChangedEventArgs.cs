/*
 * Event arguments that carry a list of object changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GALVETIX.Watch.Objects.Spec
{
    public class ObjectDataChangedEventArgs : EventArgs
    {
        public List<ObjectChangeItem> Items;
        public ObjectDataChangedEventArgs(params ObjectChangeItem[] items)
        {
            // Copies the items into a new list, and with no arguments the list is empty.
            Items = items.ToList();
        }
    }
}
