/*
 * Holds one privacy key's editable state (name, algorithm, key id, value) for WPF binding, raising
 * PropertyChanged only when a value really changes. It is filled from a PrivacyKeyInfo DTO or from
 * another instance, and turned back into a DTO with GetPrivacyKeyInfo. IsEqualsToDto tells whether
 * the edits differ from a DTO. Every constructor first builds the offered algorithm list from the
 * license of the default network's first server. The Apply command only raises the Apply event,
 * for a listener to act on, and is enabled while Name and Value are non-blank.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Shared.Status;
using GALVETIX.Watch.Objects.License;
using GALVETIX.Shared.Element;
using GALVETIX.Watch.WidgetFactory.Properties;

namespace GALVETIX.Watch.WidgetFactory.Widgets.Configuration.ViewModels.Common
{
    public class KeyInfoVM : INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// A new key starts with the localized placeholder name, Kasumi, key id 0, a fixed default
        /// value and IsNew true.
        /// </summary>
        private string m_name = Resources.Cfg_Privacy_NewKeyName;
        private PrivacyEnhancedAlgorithms m_algId = PrivacyEnhancedAlgorithms.Kasumi;
        private byte m_keyId;
        private string m_value = "1111";
        private List<PrivacyEnhancedAlgorithms> m_algorithms = new List<PrivacyEnhancedAlgorithms>();
        private ICommand m_applyCmd;
        private EventHandler m_applyButtonEventHandler;

        #endregion

        #region Properties

        public string Name
        {
            get => m_name;
            set => SetField(ref m_name, value, nameof(Name));
        }

        public PrivacyEnhancedAlgorithms AlgId
        {
            get => m_algId;
            set => SetField(ref m_algId, value, nameof(AlgId));
        }

        public byte KeyId
        {
            get => m_keyId;
            set => SetField(ref m_keyId, value, nameof(KeyId));
        }

        public string Value
        {
            get => m_value;
            set => SetField(ref m_value, value, nameof(Value));
        }

        public List<PrivacyEnhancedAlgorithms> Algorithms => m_algorithms;
        /// <summary>
        /// A plain auto-property with no change notification; both Update overloads set it to
        /// false.
        /// </summary>
        public bool IsNew{ get; set; } = true;

        #endregion


        #region ctor

        public KeyInfoVM()
        {
            SetAlgorithms();
        }

        public KeyInfoVM(KeyInfoVM key)
        {
            SetAlgorithms();
            Update(key);
        }

        public KeyInfoVM(PrivacyKeyInfo key)
        {
            SetAlgorithms();
            Update(key);
        }

        #endregion


        #region Methods

        /// <summary>
        /// Copies the four key fields through the property setters, so PropertyChanged fires only
        /// for fields whose value differs, and then marks the key as existing.
        /// </summary>
        public void Update(PrivacyKeyInfo key)
        {
            AlgId = key.AlgId;
            KeyId = key.KeyId;
            Name = key.Name;
            Value = key.Value;
            IsNew = false;
        }

        /// <summary>
        /// Same copy, taken from another view model; Algorithms is not copied, because each
        /// instance builds its own list in its constructor.
        /// </summary>
        public void Update(KeyInfoVM key)
        {
            AlgId = key.AlgId;
            KeyId = key.KeyId;
            Name = key.Name;
            Value = key.Value;
            IsNew = false;
        }

        public PrivacyKeyInfo GetPrivacyKeyInfo()
        {
            return new PrivacyKeyInfo
            {
                AlgId = AlgId,
                KeyId = KeyId,
                Name = Name,
                Value = Value
            };
        }

        /// <summary>
        /// Compares only the four key fields, with strings compared by value; IsNew plays no part.
        /// </summary>
        public bool IsEqualsToDto(PrivacyKeyInfo other)
        {
            return AlgId == other.AlgId && KeyId == other.KeyId && Name == other.Name && Value == other.Value;
        }

        /// <summary>
        /// Kasumi is always offered. Snow3G and AES are added only when the default network has a
        /// first server whose license instance exists and has AllowAESEncryption.
        /// </summary>
        private void SetAlgorithms()
        {
            m_algorithms.Add(PrivacyEnhancedAlgorithms.Kasumi);

            if (Envr.DefaultNetwork.FirstServer?.License.Instance != null && Envr.TestFeature(Envr.DefaultNetwork.FirstServer.License.Instance, LicenseFeaturesV2.AllowAESEncryption))
            {
                m_algorithms.Add(PrivacyEnhancedAlgorithms.Snow3G);
                m_algorithms.Add(PrivacyEnhancedAlgorithms.AES);
            }
        }

        #endregion

        #region Command

        /// <summary>
        /// Built on first access and then cached, so every binding shares one command.
        /// </summary>
        public ICommand ApplyCmd => m_applyCmd ?? (m_applyCmd = CommandHelper.Instance.NewCmd(ExecuteApplyCmd, CanApplyCmd));

        void ExecuteApplyCmd(object arg)
        {
            OnApplyButtonClick();
        }

        bool CanApplyCmd(object arg)
        {
            return !string.IsNullOrWhiteSpace(Name) && !string.IsNullOrWhiteSpace(Value);
        }

        public event EventHandler Apply
        {
            add { m_applyButtonEventHandler += value; }
            remove { m_applyButtonEventHandler -= value; }
        }

        protected void OnApplyButtonClick()
        {
            // The delegate is copied to a local so the null check and the call both use the same
            // value.
            EventHandler handler = m_applyButtonEventHandler;

            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        #endregion

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Returns false and raises nothing when the new value equals the old one under
        /// EqualityComparer&lt;T&gt;.Default. Otherwise it stores the value, raises PropertyChanged
        /// and returns true.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        #endregion
    }
}
