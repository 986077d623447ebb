/*
 * Supplies the action sets offered for device explorer objects. The parameterless Create lazily
 * yields three fixed descriptors, each pairing a tag's name (or the Misc label) and its numeric
 * type with numbered actions and resource labels. The overload for tags drops duplicate tags,
 * turns each one into a descriptor through TagBase.Create and keeps only descriptors that have at
 * least one item.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using GALVETIX.Tree.WPF.ViewModel;
using GALVETIX.Watch.UI.WPF.Network.Controls.ActionSelector;
using GALVETIX.Watch.UI.WPF.Network.Objects;
using GALVETIX.Watch.UI.WPF.Network.Objects.Common;
using GALVETIX.Watch.UI.WPF.Network.Tags;
using GALVETIX.Watch.WidgetFactory.Properties;
using System.Collections.Generic;

namespace GALVETIX.Watch.WidgetFactory.Widgets.DeviceExplorer
{
    public static class ActionSetDefault
    {
        public static IEnumerable<ActionSetDescriptor> Create()
        {
            {
                // Each braced block gives its own tag variable a separate scope, so the three
                // descriptors can reuse the name.
                var tag = new TagServerWatch();
                yield return new ActionSetDescriptor(tag.Name, (int)tag.Type,
                    new ActionDescriptor(1, Resources.Connect),
                    new ActionDescriptor(4, Resources.Disconnect),
                    new ActionDescriptor(6, Resources.Delete),
                    new ActionDescriptor(5, Resources.Hide));
            }
            {
                var tag = new TagPeer();
                yield return new ActionSetDescriptor(tag.Name, (int)tag.Type,
                    new ActionDescriptor(7, Resources.FindOnMap2));
            }
            {
                var tag = new TagDefault();
                // This set is labelled Misc instead of with the tag's name and holds a single
                // entry with UnlistedActionsId.
                yield return new ActionSetDescriptor(Resources.Misc, (int)tag.Type,
                    new ActionDescriptor(ActionDescriptor.UnlistedActionsId, Resources.IncludeMisc));
            }
        }

        public static IEnumerable<ActionSetDescriptor> Create(IEnumerable<TagBase> tags)
        {
            return tags.Distinct().Select(Create).Where(x => x.Items.Any());
        }

        private static ActionSetDescriptor Create(TagBase tag)
        {
            return TagBase.Create(tag);
        }
    }
}
