/*
 * Microphone panel that mirrors the shared audio scheme provider's recorder list, selected
 * recorder and volume, and sends each change of the selected recorder or volume back to that
 * provider. A volume of -100 stands for mute: the Volume setter keeps IsMuted in step with it.
 * Each change of IsMuted sets the application-wide mute-all-microphones flag and updates the
 * MutedTag string.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using GALVETIX.Controls;
using GALVETIX.Controls.Bubbles;

namespace GALVETIX.CompositeConsole.FrameworkPart
{
    public class MicPanel : Control, INotifyPropertyChanged
    {
        public ObservableCollection<string> SoundSchemeCollection
        {
            get { return m_SoundSchemeCollection; }
            set { m_SoundSchemeCollection = value; OnPropertyChanged(nameof(SoundSchemeCollection)); }
        }

        public string SelectedSoundScheme
        {
            get { return m_SelectedSoundScheme; }
            set
            {
                m_SelectedSoundScheme = value;
                OnPropertyChanged(nameof(SelectedSoundScheme));
                // Every assignment is forwarded to the provider and raises PropertyChanged, even
                // when the name has not changed.
                DefaultAudioSchemeProvider.Instance.SetRecorder(value);
            }
        }

        public short Volume
        {
            get { return m_Volume; }
            set
            {
                // Only -100 mutes, and any other value unmutes a muted panel. Example: setting 40
                // and then -100 sets IsMuted to true, and a later 25 sets it back to false. An
                // unmuted panel given any other value leaves IsMuted alone, and setting IsMuted
                // directly never changes Volume.
                if (IsMuted && value != -100)
                    IsMuted = false;
                else if (value == -100)
                    IsMuted = true;

                m_Volume = value;
                OnPropertyChanged(nameof(Volume));
                DefaultAudioSchemeProvider.Instance.SetRecorderAction(value);
            }
        }

        public string MutedTag
        {
            get { return (string)GetValue(MutedTagProperty); }
            set { SetValue(MutedTagProperty, value); }
        }

        /// <summary>
        /// Dependency-property callbacks run only when the value actually changes, so a repeated
        /// mute does not assign the flag again. The flag lives on the shared AppManager instance,
        /// so muting any one panel sets it for the whole application.
        /// </summary>
        private static void isMutedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var panel = d as MicPanel;
            if (panel == null)
                return;

            AppManager.Instance.IsMuteAllMicrophonesChecked = (bool)e.NewValue;
            if ((bool)e.NewValue)
                panel.MutedTag = "IsMuted";
            else
                panel.MutedTag = "";
        }

        public bool IsMuted
        {
            get { return (bool)GetValue(IsMutedProperty); }
            set { SetValue(IsMutedProperty, value); }
        }

        /// <summary>
        /// The provider's current values go through the setters, so they are sent straight back to
        /// the provider, and a stored volume of -100 starts the panel muted.
        /// </summary>
        public MicPanel()
        {
            SoundSchemeCollection = DefaultAudioSchemeProvider.Instance.AudioRecorders;
            SelectedSoundScheme = DefaultAudioSchemeProvider.Instance.RecorderName;
            Volume = DefaultAudioSchemeProvider.Instance.RecorderVolume;
            // Provider changes come back through the same setters, so mute state and forwarding
            // behave as they do for user edits. The panel listens only while loaded, and takes
            // the provider's values again when it is loaded.
            Loaded += (s, e) =>
            {
                // Removing the handler before adding it keeps repeated Loaded events from
                // subscribing it twice.
                DefaultAudioSchemeProvider.Instance.RecorderSchemePropertiesChanged -= Instance_SoundSchemePropertiesChanged;
                DefaultAudioSchemeProvider.Instance.RecorderSchemePropertiesChanged += Instance_SoundSchemePropertiesChanged;
                Instance_SoundSchemePropertiesChanged(DefaultAudioSchemeProvider.Instance.RecorderVolume, DefaultAudioSchemeProvider.Instance.RecorderName);
            };
            Unloaded += (s, e) => DefaultAudioSchemeProvider.Instance.RecorderSchemePropertiesChanged -= Instance_SoundSchemePropertiesChanged;
        }

        /// <summary>
        /// Serves both the provider's change event and the refresh on Loaded. Each value goes
        /// through its setter and is therefore forwarded to the provider again.
        /// </summary>
        private void Instance_SoundSchemePropertiesChanged(short volume, string name)
        {
            Volume = volume;
            SelectedSoundScheme = name;
        }
        #region INotifyPropertyChanged Members

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        #endregion


        public static DependencyProperty MutedTagProperty = DependencyProperty.Register("MutedTag", typeof(string),
                                                                   typeof(MicPanel), new PropertyMetadata(string.Empty));
        public static DependencyProperty IsMutedProperty = DependencyProperty.Register("IsMuted", typeof(bool),
                                       typeof(MicPanel), new PropertyMetadata(false, isMutedChanged));

        ObservableCollection<string>
            m_SoundSchemeCollection =
                GALVETIX.Controls.DefaultAudioSchemeProvider.Instance.AudioPlayers;

        short m_Volume;
        string m_SelectedSoundScheme;
    }
}
