/*
 * Abstract base for item view models in an expandable combo box: it wraps a model object, holds
 * display text and expand, select, validity and delimiter flags, and raises PropertyChanged only
 * when a value actually changes. The display name comes from a factory that Localize re-runs, so a
 * language change refreshes Name. The edit and sync methods are virtual hooks for derived classes;
 * only UpdateModelFromUi and CancelEdit do work here, and both do it by calling the abstract
 * UpdateInfo.
 */
using System;
using System.Runtime.CompilerServices;
using GALVETIX.Common.Interfaces;
using GALVETIX.Watch.UI.WPF.Framework.Validation;
using System.ComponentModel;
namespace GALVETIX.Watch.UI.WPF.Controls.ExpandableCurvedComboBox
{
    public abstract class ExpandableItemVm : ValidatableModel, ISupportLocalize, IEditableObject
    {
        /// <summary>
        /// Kept so that Localize can evaluate the name again each time instead of caching the first
        /// result; it is never null after construction.
        /// </summary>
        private readonly Func<string> m_nameFactory;

        private string m_name;

        private string m_description;

        private string m_info;

        private bool m_isAllSelected = false;

        private bool m_isExpanded = false;

        private bool m_isValid = true;
        private bool m_showDelimiter = false;
        /// <summary>
        /// Protected so that derived edit overrides can set it; IsInEdit only reads it.
        /// </summary>
        protected bool m_isInEdit;


        public ExpandableItemVm(Func<string> nameFactory, object model)
        {
            ModelObj = model;
            if (nameFactory == null)
                throw new ArgumentNullException(nameof(nameFactory));
            m_nameFactory = nameFactory;
            // Localize is virtual, so an override runs here before the derived constructor's body
            // has set any of its own fields.
            Localize();
        }

        public object ModelObj { get; }

        public string Name
        {
            get { return m_name; }

            set
            {
                // Strings compare by value, so assigning equal text raises no notification.
                if (value != m_name)
                {
                    m_name = value;
                    OnPropertyChanged(nameof(Name));
                }
            }
        }

        public string Description 
        {
            get { return m_description; }

            set
            {
                if (value != m_description)
                {
                    m_description = value;
                    OnPropertyChanged(nameof(Description));
                }
            }
        }

        public string Info
        {
            get { return m_info; }

            set
            {
                if (value != m_info)
                {
                    m_info = value;
                    OnPropertyChanged(nameof(Info));
                }
            }
        }

        public bool IsAllSelected
        {
            get { return m_isAllSelected; }

            set
            {
                if (!value.Equals(m_isAllSelected))
                {
                    m_isAllSelected = value;
                    OnPropertyChanged(nameof(IsAllSelected));
                }
            }
        }

        public bool IsExpanded
        {
            get { return m_isExpanded; }

            set
            {
                if (value != m_isExpanded)
                {
                    m_isExpanded = value;
                    OnPropertyChanged(nameof(IsExpanded));
                }
            }
        }


        public bool IsValid
        {
            get { return m_isValid; }

            set
            {
                if (value != m_isValid)
                {
                    m_isValid = value;
                    OnPropertyChanged(nameof(IsValid));
                }
            }
        }

        public bool ShowDelimiter
        {
            get { return m_showDelimiter; }

            set
            {
                if (value != m_showDelimiter)
                {
                    m_showDelimiter = value;
                    OnPropertyChanged(nameof(ShowDelimiter));
                }
            }
        }

        public bool IsInEdit => m_isInEdit;

        /// <summary>
        /// Separate from PropertyChanged: derived classes raise it through OnValueChanged, where
        /// CallerMemberName fills in the calling property's name when none is passed.
        /// </summary>
        public event PropertyChangedEventHandler ValueChanged;
        protected virtual void OnValueChanged([CallerMemberName] string propertyName = null)
        {
            ValueChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }


        public virtual void UpdateModelFromUi()
        {
           
            UpdateInfo();
        }

        public virtual void UpdateUiFromModel()
        {
           
        }


        public virtual void BeginEdit()
        {
           
        }


        public virtual void EndEdit()
        {
           
        }


        /// <summary>
        /// Cancelling recomputes Info from the current state through UpdateInfo; the base class
        /// keeps no snapshot to restore.
        /// </summary>
        public virtual void CancelEdit()
        {
            UpdateInfo();
        }

        public virtual void RollBackEdit()
        {

        }


        public abstract bool HasChanged();

        public abstract void UpdateInfo();

        public  virtual string Localize()
        {
            // Assigning through Name raises PropertyChanged only if the factory now returns
            // different text.
            Name = m_nameFactory();
            return Name;
        }

       
        public override string ToString()
        {
            return Name;
        }
    }
}
