/*
 * Offers five fixed real-time presets, from 1 minute to 1 hour, as a single-choice list, with each
 * entry labelled by FilterEnumToStringConverter. FromModelToUi selects the entry that matches the
 * model's relative preset. FromUiToModel writes the selected preset into m_editValue and assigns
 * that to the model's Preset. Init is a separate step that picks 5 minutes and sets Description.
 * SelectedValue must be set by Init or FromModelToUi before FromUiToModel runs.
 */
namespace GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Time {
    using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time;
    using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Presets;
    using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Presets.Relative;
    using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Common;
    using GALVETIX.Watch.UI.WPF.Converters.Filter;

    using System;
    using System.Collections.ObjectModel;
    using System.Linq;

    public class RealTimePresetsVm : ModelItemVm<TimeParams> {
        private readonly TimeParams m_model;
        private TimePresetsParams m_editValue;
        private FilterEnumToStringConverter m_converter = new FilterEnumToStringConverter();
        private bool m_collapsed;
        private ObservableCollection<CollapsedItem> m_vlues;
        private CollapsedItem m_selectedValue;

        public RealTimePresetsVm(TimeParams parent) : base(parent, () => Properties.Resources.RealTimePresets) {
            // A null parent throws InvalidOperationException, with the parameter name as its
            // message.
            m_model = parent ?? throw new InvalidOperationException(nameof(parent));
            // m_editValue starts from the model's Preset and is what FromUiToModel edits and
            // assigns back.
            m_editValue = new TimePresetsParams(m_model.Preset);
            // Each Item holds a RelativeTimePreset, and the casts in Init, FromModelToUi and
            // FromUiToModel rely on that. An item of another type would make those casts throw.
            Values = new ObservableCollection<CollapsedItem>();
            Values.Add(new CollapsedItem(RelativeTimePreset.Rt1Minutes, GetDescription(RelativeTimePreset.Rt1Minutes)));
            Values.Add(new CollapsedItem(RelativeTimePreset.Rt5Minutes, GetDescription(RelativeTimePreset.Rt5Minutes)));
            Values.Add(new CollapsedItem(RelativeTimePreset.Rt10Minutes, GetDescription(RelativeTimePreset.Rt10Minutes)));
            Values.Add(new CollapsedItem(RelativeTimePreset.Rt15Minutes, GetDescription(RelativeTimePreset.Rt15Minutes)));
            Values.Add(new CollapsedItem(RelativeTimePreset.Rt1Hour, GetDescription(RelativeTimePreset.Rt1Hour)));
        }

        /// <summary>
        /// Selects 5 minutes (the model default) as the initial preset and fills the description from it.
        /// </summary>
        public void Init() {
            SelectedValue = Values.FirstOrDefault(el => (RelativeTimePreset)el.Item == RelativeTimePreset.Rt5Minutes);
            Description = m_converter.Convert(SelectedValue?.Item, null, null, null)?.ToString() ?? string.Empty;
        }

        public TimePresetsParams Value => m_editValue;

        public bool Collapsed {
            get => m_collapsed;
            set {
                if (m_collapsed != value) {
                    m_collapsed = value;
                    OnPropertyChanged(nameof(Collapsed));
                }
            }
        }

        public ObservableCollection<CollapsedItem> Values {
            get => m_vlues;
            set {
                if (m_vlues != value) {
                    m_vlues = value;
                    OnPropertyChanged(nameof(Values));
                }
            }
        }

        public CollapsedItem SelectedValue {
            get => m_selectedValue;
            set {
                // Selecting a different preset raises both PropertyChanged and OnValueChanged;
                // reselecting the same item raises neither.
                if (m_selectedValue != value) {
                    m_selectedValue = value;
                    OnPropertyChanged(nameof(SelectedValue));
                    OnValueChanged(nameof(SelectedValue));
                }
            }
        }

        protected override void FromModelToUi(TimeParams source) {
            base.FromModelToUi(source);
            var item = Values.FirstOrDefault(el => (RelativeTimePreset)el.Item == source.Preset.RelativePreset);
            // A preset not in the list falls back to 5 minutes, the same default as Init.
            if (item == null)
                item = Values.FirstOrDefault(el => (RelativeTimePreset)el.Item == RelativeTimePreset.Rt5Minutes);

            SelectedValue = item;
        }

        protected override void FromUiToModel(TimeParams target) {
            base.FromUiToModel(target);
            // Throws NullReferenceException if nothing is selected. Only RelativePreset changes;
            // the other fields of m_editValue keep what the constructor gave them.
            m_editValue.RelativePreset = (RelativeTimePreset)SelectedValue.Item;
            target.Preset = m_editValue;
        }

        /// <summary>
        /// Returns null when the converter yields null, which leaves that item's label null.
        /// </summary>
        private string GetDescription(RelativeTimePreset value) => m_converter.Convert(value, null, null, null)?.ToString();
    }
}
