/*
 * Shows a spectrogram for an audio feed and keeps the feed and the spectrogram running only while
 * IsActive is true. Setting Feed first unbinds the old feed, which clears HasFeed and IsActive and
 * drops its event handlers. It then binds the new one, copying its IsActive and subscribing to its
 * activity and audio events. IsActive turning on calls StartAudio and turning off calls StopAudio.
 * The feed's IsActiveChanged event drives IsActive, and each received packet is drawn into the
 * spectrogram found in the template.
 */
using System;
using System.Windows;
using System.Windows.Controls;




namespace GALVETIX.Watch.WidgetFactory.Controls
{
    public class OnlineVoiceControl : Control
    {
        public static readonly DependencyProperty FeedProperty = DependencyProperty.Register("Feed", typeof(UI.WPF.Network.Services.AudioFeed.IAudioFeed),
                                                                                             typeof(OnlineVoiceControl),
                                                                                             new PropertyMetadata(null, OnAudioFeedChanged));
        public static readonly DependencyProperty IsActiveProperty = DependencyProperty.Register("IsActive", typeof(bool),
                                                                                                 typeof(OnlineVoiceControl),
                                                                                                 new PropertyMetadata(false, OnIsActiveChanged));
        /// <summary>
        /// True only while a non-null feed is bound; BindFeed and UnbindFeed set it, and IsActive
        /// never does.
        /// </summary>
        public static readonly DependencyProperty HasFeedProperty = DependencyProperty.Register("HasFeed", typeof(bool),
                                                                                               typeof(OnlineVoiceControl), new PropertyMetadata(false));
        /// <summary>
        /// Template part PART_spectrogram. It is null before the template is applied or when the
        /// template has no such part, and then starting, stopping and drawing skip it.
        /// </summary>
        private GALVETIX.Watch.UI.WPF.Controls.Spectrogram.Spectrogram m_spectrumVisualizer;
        /// <summary>
        /// The feed StartAudio started, kept so StopAudio stops that feed even after Feed already
        /// holds another value.
        /// </summary>
        private UI.WPF.Network.Services.AudioFeed.IAudioFeed m_startedFeed;

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            m_spectrumVisualizer = Template.FindName("PART_spectrogram", this) as GALVETIX.Watch.UI.WPF.Controls.Spectrogram.Spectrogram;
            // StartAudio may have run before the template existed, while the spectrogram was still
            // null, so a control that is already active starts it here.
            if (IsActive)
                m_spectrumVisualizer?.Start();
        }

        public UI.WPF.Network.Services.AudioFeed.IAudioFeed Feed
        {
            get { return (UI.WPF.Network.Services.AudioFeed.IAudioFeed) GetValue(FeedProperty); }
            set { SetValue(FeedProperty, value); }
        }
        private static void OnAudioFeedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var self = d as OnlineVoiceControl;
            if (self == null)
                return;
            // Unbinding first forces IsActive to false. If both the old and the new feed are
            // active, IsActive still goes false and then true, which stops the old feed and starts
            // the new one.
            self.UnbindFeed(e.OldValue as UI.WPF.Network.Services.AudioFeed.IAudioFeed);
            self.BindFeed(e.NewValue as UI.WPF.Network.Services.AudioFeed.IAudioFeed);
        }
        private void BindFeed(UI.WPF.Network.Services.AudioFeed.IAudioFeed value)
        {
            HasFeed = (value != null);
            if (value == null)
            {
                IsActive = false;
                return;
            }

            // Inside the Feed change callback, Feed already returns the new value, so true here
            // makes StartAudio start this feed.
            IsActive = value.IsActive;
            value.IsActiveChanged += Feed_IsActiveChanged;
            value.AudioReceived += Feed_AudioReceived;
        }

        private void UnbindFeed(UI.WPF.Network.Services.AudioFeed.IAudioFeed value)
        {
            HasFeed = false;
            // Clearing IsActive first triggers StopAudio, which stops the feed that StartAudio
            // started, i.e. the old value.
            IsActive = false;
            if (value == null)
                return;

            value.IsActiveChanged -= Feed_IsActiveChanged;
            value.AudioReceived -= Feed_AudioReceived;
        }

        public bool IsActive
        {
            get { return (bool) GetValue(IsActiveProperty); }
            set { SetValue(IsActiveProperty, value); }
        }
        private static void OnIsActiveChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var self = d as OnlineVoiceControl;
            if (self == null)
                return;
            // The callback runs only when the value actually changes, so the only other case, true
            // to false, falls through to StopAudio.
            if ((bool)e.NewValue && (! (bool) e.OldValue))
            {
                self.StartAudio();
                return;
            }

            self.StopAudio();
        }

        private void StartAudio()
        {
            m_spectrumVisualizer?.Start();
            m_startedFeed = Feed;
            m_startedFeed?.Start();
        }
        private void StopAudio()
        {
            m_startedFeed?.Stop();
            m_startedFeed = null;
            m_spectrumVisualizer?.Stop();
        }
        public bool HasFeed
        {
            get { return (bool) GetValue(HasFeedProperty); }
            set { SetValue(HasFeedProperty, value); }
        }

        private void Feed_IsActiveChanged(object sender, EventArgs e)
        {
            var feed = sender as UI.WPF.Network.Services.AudioFeed.IAudioFeed;
            // A sender that is not an IAudioFeed is ignored.
            if (feed != null)
                IsActive = feed.IsActive;
        }

        private void Feed_AudioReceived(object sender, UI.WPF.Network.Services.AudioFeed.AudioPacketReceivedEventArgs e)
        {
            // Packets that arrive while there is no spectrogram part are dropped.
            if (m_spectrumVisualizer != null)
            {
                m_spectrumVisualizer.UpdateFFTBufferPcm(e.Audio);
                m_spectrumVisualizer.VisualizeData();
            }
        }
    }
}
