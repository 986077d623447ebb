/*
 * Edits a Swift agent configuration: connection settings, voice ports, audio codec and the
 * voice-data flag all write into the config. Name, host and port are reached through the config's
 * ConfigBaseWatch type. The codec choices are set once in the constructor. Besides subscribing
 * through the base, Show pads the agent's input list to five entries. OnConfigChangedEvent maps
 * config property names, such as "Hostname" to "HostName", onto view notifications.
 */
using System.Collections.Generic;
using GALVETIX.Shared.Status;
using GALVETIX.Watch.Objects.Config.Mototrbo.SwiftAgent;
using GALVETIX.Watch.Objects.Config.Base;
using GALVETIX.Watch.UI.WPF.Controls.Configuration;

namespace GALVETIX.Watch.WidgetFactory.Widgets.Configuration.ViewModels {
    public class ConfigurationSwiftAgentVm : ConfigurationItemBaseVm<ConfigSwiftAgent> {
        public override string Name {
            // The cast selects the ConfigBaseWatch members, and Name, Hostname and Port are read
            // and written through that type throughout this class.
            get { return ((ConfigBaseWatch) Config).Name; }
            set { base.Name = ((ConfigBaseWatch) Config).Name = value.Trim(); }
        }

        public string HostName {
            get { return ((ConfigBaseWatch) Config).Hostname; }
            set { SetField(ref ((ConfigBaseWatch) Config).Hostname, value); }
        }

        public int Port {
            get { return ((ConfigBaseWatch) Config).Port; }
            set { SetField(ref ((ConfigBaseWatch) Config).Port, value); }
        }

        public int LocalPort {
            get { return Config.LocalPort; }
            set { SetField(ref Config.LocalPort, value); }
        }

        public int VoicePort {
            get { return Config.VoicePort; }
            set { SetField(ref Config.VoicePort, value); }
        }

        public AudioCodecValues SelectedAudioCodec {
            get { return (AudioCodecValues) Config.AudioCodecId; }
            set {
                // AudioCodecId is a ushort. The enum is compared as an int and written narrowed to
                // ushort, and the notification is raised only when the value changes.
                if ((int) value != Config.AudioCodecId) {
                    Config.AudioCodecId = (ushort) value;
                    OnPropertyChanged("SelectedAudioCodec");
                }
            }
        }

        public bool IgnoreVoiceData {
            get { return Config.IgnoreVoiceData; }
            set { SetField(ref Config.IgnoreVoiceData, value); }
        }

        private List<AudioCodecValues> m_audioCodecs = new List<AudioCodecValues>();
        public List<AudioCodecValues> AudioCodecs {
            get { return m_audioCodecs; }
            set { SetField(ref m_audioCodecs, value); }
        }

        public ConfigurationSwiftAgentVm(ConfigNode node, ConfigurationWidget widget) : base(node, widget) {
            AudioCodecs.Clear();
            AudioCodecs.Add(AudioCodecValues.PCM_8k_16); // 0
            AudioCodecs.Add(AudioCodecValues.PCM_8k_8); // 1
        }

        public override void Show() {
            base.Show();

            // Padding starts after the highest id already in the list, so new ids do not repeat
            // existing ones.
            var id = 0;
            // Example: ids 0 and 3 give id 4, so 4, 5 and 6 are added to reach five entries. An
            // empty list gets ids 0 to 4, and a list of five or more entries is left alone.
            foreach (var input in Config.IO.Config.Input) {
                if (input.Id >= id)
                    id = input.Id + 1;
            }
            // The list is changed in place without OnPropertyChanged, so this padding does not by
            // itself mark the node unsaved.
            while (Config.IO.Config.Input.Count < 5) {
                Config.IO.Config.Input.Add(new StationInputConfig {
                    Id = id++,
                });
            }
        }

        public override void OnConfigChangedEvent(object sender, string propertyName) {
            base.OnConfigChangedEvent(sender, propertyName);

            if ("Name" == propertyName || "Config" == propertyName)
                OnPropertyChanged("Name");
            if ("Hostname" == propertyName || "Config" == propertyName)
                OnPropertyChanged("HostName");
            if ("Port" == propertyName || "Config" == propertyName)
                OnPropertyChanged("Port");
            if ("LocalPort" == propertyName || "Config" == propertyName)
                OnPropertyChanged("LocalPort");
            if ("VoicePort" == propertyName || "Config" == propertyName)
                OnPropertyChanged("VoicePort");
            // The config's "AudioCodecId" maps onto the enum-typed SelectedAudioCodec.
            if ("AudioCodecId" == propertyName || "Config" == propertyName)
                OnPropertyChanged("SelectedAudioCodec");
            if ("IgnoreVoiceData" == propertyName || "Config" == propertyName)
                OnPropertyChanged("IgnoreVoiceData");
        }
    }
}
