/*
 * Button behavior that opens a folder browser on click and uses reflection to write the chosen
 * path into a property of the button's DataContext, the one whose name is in SetterName.
 */
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Interactivity;

namespace GALVETIX.Watch.UI.WPF.Behaviours
{
    public class FolderDialogBehavior : Behavior<System.Windows.Controls.Button>
    {
        #region Properties
        public string SetterName { get; set; }

        #endregion
        #region Overrides

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.Click += OnClick;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.Click -= OnClick;
        }

        #endregion
        #region Implementation

        private void OnClick(object sender, RoutedEventArgs e)
        {
            var browser = new FolderBrowserDialog();

            // A cancelled dialog or a missing DataContext leaves the data untouched.
            if (browser.ShowDialog() != DialogResult.OK)
                return;
            if (AssociatedObject.DataContext == null)
                return;

            // Matches a public instance read-write property by exact, case-sensitive name. First
            // throws InvalidOperationException when none matches, and SetValue fails if the
            // property cannot hold a string.
            AssociatedObject.DataContext.GetType()
                .GetProperties(BindingFlags.Instance | BindingFlags.Public)
                .Where(p => p.CanRead && p.CanWrite)
                .Where(p => p.Name.Equals(SetterName))
                .First()
                .SetValue(AssociatedObject.DataContext, browser.SelectedPath, null);
        }

        #endregion
    }
}
