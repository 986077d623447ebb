/*
 * A templated control that displays a list of account operation descriptors through its Items
 * property. Once the template is applied, it hooks the template's grid so that each new items
 * source resizes the columns to fit and scrolls to the last row.
 */
using GALVETIX.Grid.WPF;
using GALVETIX.Watch.UI.WPF.Properties.Bindings;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server.UserManagement.Controls.BansControl
{
    public class BansControl : Control
    {
        public static readonly DependencyProperty ItemsProperty = DependencyProperty.Register
            (
            "Items", typeof(ObservableCollection<AccountOperationDescriptor>), typeof(BansControl),
            new PropertyMetadata());

        public ObservableCollection<AccountOperationDescriptor> Items
        {
            get { return (ObservableCollection<AccountOperationDescriptor>)GetValue(ItemsProperty); }
            set { SetValue(ItemsProperty, value); }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The template must contain a PART_Grid element of type XGridControl whose View is a
            // TableView; otherwise these casts throw.
            var grid = (XGridControl)GetTemplateChild("PART_Grid");
            var view = (DevExpress.Xpf.Grid.TableView)grid.View;

            grid.ItemsSourceChanged += (sender, args) =>
            {
                view.BestFitColumns();
                // VisibleRowCount - 1 is the index of the last visible row, so the newest entry
                // comes into view after every source change.
                view.ScrollIntoView(grid.GetRowHandleByVisibleIndex(grid.VisibleRowCount - 1));
            };
        }
    }
}
