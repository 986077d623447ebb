using System.Windows;

namespace GALVETIX.AppFramework.UICore.HeirBaseClasses
{
    /// <summary>
    /// A widget that can be dropped onto a container: entering edit mode makes it the edited
    /// widget, and it is told when it is shown and hidden.
    /// </summary>
    public abstract class DroppingWidgetBase : Widget, IDropping
    {
        /// <summary>
        /// Makes the widget the edited one (null: none is).
        /// </summary>
        public static void RaiseEditModeEvent(IDropping widget)
        {
            IDroppingHelper.Raise(widget);
        }

        public virtual DataTemplate PropertiesTemplate => null;

        public virtual string GetTypeCaption()
        {
            return Header ?? GetType().Name;
        }

        public virtual void OnShow()
        {
        }

        public virtual void OnHide()
        {
        }

        protected override void IsShownChanged()
        {
            base.IsShownChanged();
            if (IsShown)
                OnShow();
            else
                OnHide();
        }

        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == nameof(IsInEditMode) && IsInEditMode)
                RaiseEditModeEvent(this);
        }
    }
}
