/*
 * Shows the Windows Forms folder picker with a description and an optional starting folder. It
 * returns the chosen path on OK and an empty string on any other result; a blank selectedPath
 * leaves the dialog's default start folder.
 */
using System.Windows.Forms;

namespace GALVETIX.Map.Wpf.UI.Controls
{
    public class Dialogs
    {
        public static string FolderBrowserDialog(string selectedPath, string description)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.Description = description;
                
                if(!string.IsNullOrWhiteSpace(selectedPath))
                    dialog.SelectedPath = selectedPath;
                
                dialog.ShowNewFolderButton = true;

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    return dialog.SelectedPath;
                }

                return string.Empty;
            }
        }
    }
}
