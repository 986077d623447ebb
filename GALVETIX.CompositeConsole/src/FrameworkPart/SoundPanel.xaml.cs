/*
 * Exposes the shared DefaultAudioSchemeProvider's scheme list, selected scheme and volume as
 * bindable properties of a control, and derives a mute flag and tag from the volume.
 * SelectedSoundScheme and Volume have no storage of their own and read and write the provider
 * directly, while the scheme list is cached in a field. While loaded, the panel follows the
 * provider's change events; on unload it unsubscribes, and on each load it resynchronizes.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using GALVETIX.Controls;

namespace GALVETIX.CompositeConsole.FrameworkPart
{
    /// <summary> Панель регулировки звука сцены</summary>
    public class SoundPanel : Control, INotifyPropertyChanged
    {

        #region constructor
        /// <summary>
        /// Copies the current scheme list, scheme name and volume from the shared provider, then
        /// subscribes to its change events while loaded so the panel follows changes made elsewhere.
        /// </summary>
        public SoundPanel()
        {
            SoundSchemeCollection = DefaultAudioSchemeProvider.Instance.AudioPlayers;
            SelectedSoundScheme = DefaultAudioSchemeProvider.Instance.Name;
            Volume = DefaultAudioSchemeProvider.Instance.Volume;
            Loaded += SoundPanel_Loaded;
            Unloaded += SoundPanel_Unloaded;
        }
        #endregion

        #region public properties               
        /// <summary> Коллекция звуковых схем сцены</summary>
        public ObservableCollection<string> SoundSchemeCollection
        {
            get => m_SoundSchemeCollection;
            set
            {
                m_SoundSchemeCollection = value;
                OnPropertyChanged();
            }
        }

        /// <summary> Название выбранной звуковой схемы сцены</summary>
        public string SelectedSoundScheme
        {
            // The getter always reads the provider, so the value matches it even without a
            // notification.
            get => DefaultAudioSchemeProvider.Instance.Name;
            set
            {
                DefaultAudioSchemeProvider.Instance.Name = value;
                OnPropertyChanged();
            }
        }

        /// <summary> Значение звука приложения (-100..0)</summary>
        public short Volume
        {
            get => DefaultAudioSchemeProvider.Instance.Volume;
            set
            {
                // Examples: when muted, setting -40 clears IsMuted; setting -100 sets IsMuted;
                // when not muted, setting -40 leaves IsMuted unchanged.
                if (IsMuted && value != -100)
                    IsMuted = false;
                else if (value == -100)
                    IsMuted = true;
                DefaultAudioSchemeProvider.Instance.Volume = value;
                OnPropertyChanged();
            }
        }
        /// <summary> MutedTag</summary>
        public string MutedTag
        {
            get => (string)GetValue(MutedTagProperty);
            set => SetValue(MutedTagProperty, value);
        }

        /// <summary> MutedTagProperty</summary>
        public static readonly DependencyProperty MutedTagProperty = DependencyProperty.Register("MutedTag",
            typeof(string), typeof(SoundPanel), new PropertyMetadata(string.Empty));

        /// <summary>
        /// Maps IsMuted to MutedTag: "IsMuted" when true, an empty string when false.
        /// </summary>
        private static void isMutedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if ((d as SoundPanel) is not { } panel)
                return;
            
            panel.MutedTag = (bool)e.NewValue 
                ? "IsMuted" 
                : string.Empty;
        }
        /// <summary> IsMuted</summary>
        public bool IsMuted
        {
            get => (bool)GetValue(IsMutedProperty);
            set => SetValue(IsMutedProperty, value);
        }

        /// <summary> IsMutedProperty</summary>
        public static readonly DependencyProperty IsMutedProperty = DependencyProperty.Register("IsMuted",
            typeof(bool), typeof(SoundPanel), new PropertyMetadata(false, isMutedChanged));

        #endregion

        #region private handlers
        private void Instance_AudioPlayersCollcetionsChanged(Collection<string> audioPlayers)
        {
            // Ignores the event argument and re-reads the provider's list.
            SoundSchemeCollection = DefaultAudioSchemeProvider.Instance.AudioPlayers;
        }

        private void Instance_SoundSchemePropertiesChanged(string name)
        {
            SelectedSoundScheme = name;
        }

        private void Instance_VolumePropertiesChanged(short value)
        {
            // Goes through the Volume setter so the mute state is updated and PropertyChanged is
            // raised.
            Volume = value;
        }

        private void SoundPanel_Loaded(object sender, RoutedEventArgs e)
        {
            // Removing the handlers before adding them prevents double subscription when Loaded
            // fires more than once.
            DefaultAudioSchemeProvider.Instance.AudioPlayersCollcetionsChanged -= Instance_AudioPlayersCollcetionsChanged;
            DefaultAudioSchemeProvider.Instance.SoundSchemePropertiesChanged -= Instance_SoundSchemePropertiesChanged;
            DefaultAudioSchemeProvider.Instance.VolumePropertiesChanged -= Instance_VolumePropertiesChanged;
            DefaultAudioSchemeProvider.Instance.AudioPlayersCollcetionsChanged += Instance_AudioPlayersCollcetionsChanged;
            DefaultAudioSchemeProvider.Instance.SoundSchemePropertiesChanged += Instance_SoundSchemePropertiesChanged;
            DefaultAudioSchemeProvider.Instance.VolumePropertiesChanged += Instance_VolumePropertiesChanged;
            // Resynchronizes values that changed while unloaded. SelectedSoundScheme only needs a
            // notification because it reads the provider directly, and Volume is re-set so IsMuted
            // is recomputed.
            SoundSchemeCollection = DefaultAudioSchemeProvider.Instance.AudioPlayers;
            OnPropertyChanged(nameof(SelectedSoundScheme));
            Volume = DefaultAudioSchemeProvider.Instance.Volume;
        }

        private void SoundPanel_Unloaded(object sender, RoutedEventArgs e)
        {
            // Detaches from the provider so it no longer calls into an unloaded panel.
            DefaultAudioSchemeProvider.Instance.AudioPlayersCollcetionsChanged -= Instance_AudioPlayersCollcetionsChanged;
            DefaultAudioSchemeProvider.Instance.SoundSchemePropertiesChanged -= Instance_SoundSchemePropertiesChanged;
            DefaultAudioSchemeProvider.Instance.VolumePropertiesChanged -= Instance_VolumePropertiesChanged;
        }
        /// <summary>
        /// The initializer runs before the constructor, which then assigns the same provider list
        /// again.
        /// </summary>
        private ObservableCollection<string> m_SoundSchemeCollection = DefaultAudioSchemeProvider.Instance.AudioPlayers;
        #endregion

        #region PropertyChanged implementation
        /// <summary> PropertyChanged</summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary> OnPropertyChanged</summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // CallerMemberName fills in the calling property's name when no name is passed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
