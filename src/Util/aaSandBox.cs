/*
 * Wraps WinForms message boxes. A null caption is shown as empty, and plain messages are titled
 * with the brand name.
 */
using System.Windows.Forms;

namespace ElleLix.HistClient.Util
{
    /// <summary>
    /// Shows the library's message boxes.
    /// </summary>
    public static class aaSandBox
    {
        public static DialogResult MessageBox(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return System.Windows.Forms.MessageBox.Show(owner, text, caption ?? string.Empty, buttons, icon);
        }

        public static void ShowMessage(string text)
        {
            // The caption comes from the BrandName application setting, read through BrandHelper.
            System.Windows.Forms.MessageBox.Show(text, aaUtilities.GetNewProductName());
        }
    }
}
