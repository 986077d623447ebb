using System.Windows;
using System.Windows.Controls;
using GALVETIX.Watch.Objects.Rest.Data.Parts;

namespace GALVETIX.Watch.WidgetFactory.Controls.Configuration
{
    /// <summary>
    /// Header for configuration pages: a title, an icon and a flag for showing a busy indicator.
    /// </summary>
    public class ConfigurationHeaderControl : ContentControl
    {
        #region Title

        /// <summary>
        /// The <see cref="Title" />  dependency property's name.
        /// </summary>
        public const string TitlePropertyName = "Title";

        /// <summary>
        /// Gets or sets the value of the <see cref="Title" /> property.
        /// </summary>
        /// <value>The Title.</value>
        public string Title {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(
        TitlePropertyName, typeof(string), typeof(ConfigurationHeaderControl), new PropertyMetadata(default(string), null)
        );
        #endregion

        #region IconType

        /// <summary>
        /// The <see cref="IconType" />  dependency property's name.
        /// </summary>
        public const string IconTypePropertyName = "IconType";

        /// <summary>
        /// Gets or sets the value of the <see cref="IconType" /> property.
        /// </summary>
        /// <value>The IconType.</value>
        public IconType IconType {
            get { return (IconType)GetValue(IconTypeProperty); }
            set { SetValue(IconTypeProperty, value); }
        }
        public static readonly DependencyProperty IconTypeProperty = DependencyProperty.Register(
        IconTypePropertyName, typeof(IconType), typeof(ConfigurationHeaderControl), new PropertyMetadata(default(IconType))
        );
        #endregion

        #region ShowProgressBar

        /// <summary>
        /// The <see cref="ShowProgressBar" />  dependency property's name.
        /// </summary>
        public const string ShowProgressBarPropertyName = "ShowProgressBar";

        /// <summary>
        /// Gets or sets the value of the <see cref="ShowProgressBar" /> property.
        /// </summary>
        /// <value>The ShowProgressBar.</value>
        public bool ShowProgressBar {
            get { return (bool)GetValue(ShowProgressBarProperty); }
            set { SetValue(ShowProgressBarProperty, value); }
        }
        /// <summary>
        /// Defaults to false so the busy indicator is hidden until explicitly turned on.
        /// </summary>
        public static readonly DependencyProperty ShowProgressBarProperty = DependencyProperty.Register(
        ShowProgressBarPropertyName, typeof(bool), typeof(ConfigurationHeaderControl), new PropertyMetadata(false)
        );
        #endregion
    }
}
