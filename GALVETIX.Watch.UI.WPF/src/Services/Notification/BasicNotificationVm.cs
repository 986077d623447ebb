/*
 * View model for a basic notification. Caption and Content feed its template, and the Hide and
 * HideAll commands call the ISupportHide delegates that the code showing the notification assigns.
 * Those delegates must be set before either command runs.
 */
using System.Windows.Input;

using DevExpress.Mvvm;

using GALVETIX.Common.WPF.Framework.Commands;

namespace GALVETIX.Watch.UI.WPF.Services.Notification {
    public class BasicNotificationVm : ISupportHide {
        public virtual string Caption { get; set; }
        public virtual string Content { get; set; }
        #region ISupportHide
        System.Action ISupportHide.DoHide { get; set; }
        System.Action ISupportHide.DoHideAll { get; set; }
        #endregion
        #region Commands

        public ICommand Hide {
            get;
        }

        public ICommand HideAll {
            get;
        }

        #endregion
        public BasicNotificationVm() {
            // Each lambda casts to ISupportHide because DoHide and DoHideAll are explicit
            // interface members and are not reachable through the class itself.
            Hide = CommandHelper.Instance.NewCmd((_ => { ((ISupportHide)this).DoHide(); }));
            HideAll = CommandHelper.Instance.NewCmd((_ => { ((ISupportHide)this).DoHideAll(); }));
        }

    }
}
