/*
 * Base for configuration view-models that each wrap one ConfigNode, whose Config must be of type
 * Tc. Show and Hide attach and detach OnConfigChangedEvent on the node, and derived classes extend
 * it to map config property names onto view properties. Every notification raised through
 * OnPropertyChanged also marks the node unsaved and recomputes its derived properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using GALVETIX.Watch.Objects.Config.Base;
using GALVETIX.Watch.UI.WPF.Controls.Configuration;

namespace GALVETIX.Watch.WidgetFactory.Widgets.Configuration.ViewModels {
    public abstract class ConfigurationItemBaseVm<Tc> : IConfigurationItemBaseVm, INotifyPropertyChanged where Tc : ConfigBase {
        protected ConfigurationWidget Widget;
        private string m_name;

        public ConfigNode Node { get; }

        public Tc Config {
            get { return Node?.Config as Tc; }
        }

        public virtual string Name {
            get { return m_name; }
            set {
                // The comparison uses the trimmed value, so setting " A " over "A" changes nothing
                // and raises nothing.
                if (m_name != value?.Trim()) {
                    m_name = value?.Trim();
                    OnPropertyChanged("Name");
                    Node.ConfigChanged(null);
                }
            }
        }

        public bool IsEnabled {
            // A config marked as deleted reads as disabled, whatever its IsEnabled flag holds.
            get { return !Config.MarkedAsDeleted && Config.IsEnabled; }
            set {
                // The value is compared with the raw flag, not with the getter, so a deleted item
                // can still have its flag written.
                if (value != Config.IsEnabled) {
                    Config.IsEnabled = value;
                    SetIsEnabled();
                    OnPropertyChanged("IsEnabled");
                }
            }
        }

        public ObservableCollection<Control> Commands { get; } = new ObservableCollection<Control>();

        protected ConfigurationItemBaseVm(ConfigNode node, ConfigurationWidget parent) {
            if (node == null)
                throw new ArgumentNullException("node");

            if (node.Config == null)
                throw new ArgumentNullException("Config");

            // Once these checks pass, Config's cast to Tc succeeds for the config present at
            // construction.
            if (!(node.Config is Tc))
                throw new ArgumentException($"({node.Config.GetType()}) is not correct for {GetType()}");

            Widget = parent;
            Node = node;
        }

        public virtual void Show() {
            Node.ConfigChangedEvent -= OnConfigChangedEvent;
            Node.ConfigChangedEvent += OnConfigChangedEvent;
        }

        public virtual void Hide() {
            Node.ConfigChangedEvent -= OnConfigChangedEvent;
        }

        public virtual void OnConfigChangedEvent(object sender, string propertyName) {
            // A blank name means an unspecified change, so both base properties are refreshed;
            // SetIsEnabled runs only for "IsEnabled" or "MarkedAsDeleted".
            if (string.IsNullOrWhiteSpace(propertyName)) {
                OnPropertyChanged("Name");
                OnPropertyChanged("IsEnabled");
            } else if ("IsEnabled" == propertyName || "MarkedAsDeleted" == propertyName) {
                OnPropertyChanged("IsEnabled");
                SetIsEnabled();
            }
        }

        protected virtual void SetIsEnabled() {
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null) {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

            // This runs even for refresh-only notifications, so any raised change, including those
            // from OnConfigChangedEvent, sets Saved to false.
            if (Node != null) {
                Node.Saved = false;
                Node.UpdateComputedProperties();
            }
        }

        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null) {
            // Equal values return false with no notification and leave Saved untouched;
            // propertyName defaults to the name of the calling setter.
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }
    }
}
