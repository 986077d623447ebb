/*
 * Places the given data on the clipboard under the given format. StaHelper.Go runs Work on an STA
 * thread. Passing true keeps the data on the clipboard after the process exits.
 */
using System.Windows;

namespace GALVETIX.Watch.UI.WPF.Helpers {
    public class SetClipboardHelper : StaHelper {
        private readonly string _format;
        private readonly object _data;

        public SetClipboardHelper(string format, object data) {
            _format = format;
            _data = data;
        }

        protected override void Work() {
            Clipboard.SetDataObject(new DataObject(_format, _data), true);
        }
    }
}
