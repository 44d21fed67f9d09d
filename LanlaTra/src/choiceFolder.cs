using System;
using System.Windows.Forms;

namespace LanlaTra
{
    /// <summary>
    /// Folder picker of the printer settings dialogs; Execute returns the chosen folder, or "" when cancelled.
    /// </summary>
    public class choiceFolder
    {
        public string Execute()
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
                return dialog.ShowDialog() == DialogResult.OK ? dialog.SelectedPath : "";
        }
    }
}
