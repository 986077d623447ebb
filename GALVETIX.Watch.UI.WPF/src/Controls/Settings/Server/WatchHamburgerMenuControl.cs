/*
 * Stops the settings hamburger menu from leaving the aliases or ranges page while that page could
 * lose edits. Both overrides first check which page the content frame is showing, not which item
 * was clicked. While either page is shown, clicks on menu items are dropped. Before navigating,
 * the user is asked about unapplied alias changes, and the ranges page can veto the move. The two
 * TryGet helpers find the page by looking through Content for a NavigationFrame and then its
 * content.
 */
using DevExpress.Xpf.WindowsUI;
using DevExpress.Xpf.WindowsUI.Internal;
using GALVETIX.Controls.DevExpress.CustomControls.HamburgerMenuControl;
using GALVETIX.Watch.UI.WPF.Controls.CustomMessageBox;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Aliases;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Ranges;
using GALVETIX.Watch.UI.WPF.Properties.Bindings;
using System.Windows;
using System.Windows.Controls;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server
{
    public class WatchHamburgerMenuControl : HamburgerMenuControl
    {
        protected override void ItemClickCore(ISelectable item)
        {
            // The test is on the page currently shown. Any item clicked while the aliases or
            // ranges page is open never reaches the base handler.
            if (TryGetAliasesControl(out var aliasesControl))
            {
                // ignore click on __Aliases__ => prevent navigation(reset selectedItem)
            }
            else if (TryGetRangesControl(out var rangesControl))
            {
                // ignore click on __Ranges__ => prevent navigation(reset selectedItem)
            }
            else
            {
                base.ItemClickCore(item);
            }
        }

        protected override void NavigateToItemCore(ISupportNavigationTarget item)
        {
            // The prompt appears only when ApplyCmd can execute, i.e. there is something to apply.
            // Otherwise navigation goes straight on.
            if (TryGetAliasesControl(out var aliasesControl) && aliasesControl.ApplyCmd.CanExecute(null))
            {
                var answer = CustomMessageBox.YesNoCancelMessageBox.ShowYesNoCancelQuestion(
                        Window.GetWindow(this), new txt_ApplyChanges().ProvideBinding(),
                        new txt_ApplyChanges_Desc().ProvideBinding(), MessageBoxWindowType.Error);
                // Cancel (null) keeps the user on the page. No (false) navigates away without
                // applying. Yes applies first and then navigates.
                if (answer == null) return;
                if (answer == true)
                {
                    aliasesControl.ApplyCmd.Execute(null);
                }
            }
            if (TryGetRangesControl(out var rangesControl))
            {
                // A null result from the ranges page vetoes navigation. Any other result lets it
                // proceed.
                if (rangesControl.CanApplyAllChanges(closeWindow: false) == null) return;
            }
            base.NavigateToItemCore(item);
        }

        /// <summary>
        /// Returns false with a null out value when Content is not a NavigationFrame or the frame
        /// is not showing an AliasesControl.
        /// </summary>
        public bool TryGetAliasesControl(out AliasesControl aliasesControl)
        {
            aliasesControl = null;
            if (!(Content is NavigationFrame frameControl)) return false;
            if (!(frameControl.Content is AliasesControl _aliasesControl)) return false;
            aliasesControl = _aliasesControl;
            return true;
        }

        /// <summary>
        /// Same lookup as the aliases helper, but for the ranges page.
        /// </summary>
        public bool TryGetRangesControl(out RangesControl rangesControl)
        {
            rangesControl = null;
            if (!(Content is NavigationFrame frameControl)) return false;
            if (!(frameControl.Content is RangesControl _rangesControl)) return false;
            rangesControl = _rangesControl;
            return true;
        }
    }
}
