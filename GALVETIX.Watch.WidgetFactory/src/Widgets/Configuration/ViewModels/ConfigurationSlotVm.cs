/*
 * Shows a slot configuration whose name is built from SlotId and Id, with the Id editable as a
 * Guid string.
 */
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Config.Base;
using GALVETIX.Watch.Objects.Config.Mototrbo;
using GALVETIX.Watch.UI.WPF.Controls.Configuration;

namespace GALVETIX.Watch.WidgetFactory.Widgets.Configuration.ViewModels {
    public class ConfigurationSlotVm : ConfigurationItemBaseVm<ConfigSlot> {
        public override string Name {
            get { return string.Format("Slot {0} ({1})", Config.SlotId, ((ConfigBase) Config).Id); }
            // Assignments are ignored, because the name is computed.
            set { }
        }

        public string Wid {
            get { return ((ConfigBase) Config).Id.Guid.ToString(); }
            // The text is parsed by WatchKey.FromString and written into the config's Id field by
            // reference, and SetField raises "Wid".
            set { SetField(ref ((ConfigBase) Config).Id, WatchKey.FromString(value)); }
        }

        public ConfigurationSlotVm(ConfigNode node, ConfigurationWidget widget) : base(node, widget) {
        }
    }
}
