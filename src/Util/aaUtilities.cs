using System.IO;
using System.Security;
using System.Windows.Forms;

namespace ElleLix.HistClient.Util
{
    /// <summary>
    /// Small helpers shared by the controls.
    /// </summary>
    public static class aaUtilities
    {
        /// <summary>Shows the wait cursor and returns the cursor it replaced.</summary>
        public static Cursor SetWaitCursor()
        {
            Cursor old = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            return old;
        }

        public static void RestoreCursor(Cursor cursor)
        {
            Cursor.Current = cursor;
        }

        public static SecureString StringToSecureConvt(string text)
        {
            SecureString secure = new SecureString();
            foreach (char c in text ?? string.Empty)
            {
                secure.AppendChar(c);
            }
            return secure;
        }

        /// <summary>
        /// Makes every NumericUpDown under the control take typed digits as its value at once, so that
        /// ValueChanged follows the typing and a value typed without leaving the box is not lost. The
        /// text is parsed here: reading Value to parse it ends the user's edit under Mono, and later
        /// digits would not count.
        /// </summary>
        public static void HookNumericUpDown(Control control)
        {
            foreach (Control child in control.Controls)
            {
                NumericUpDown upDown = child as NumericUpDown;
                if (upDown != null)
                {
                    upDown.TextChanged += delegate
                    {
                        decimal value;
                        if (decimal.TryParse(upDown.Text, out value) && value >= upDown.Minimum && value <= upDown.Maximum)
                        {
                            upDown.Value = value;
                        }
                    };
                }
                HookNumericUpDown(child);
            }
        }

        public static string GetNewProductName()
        {
            return BrandHelper.Instance.BrandName;
        }

        /// <summary>The folder this library was loaded from.</summary>
        public static string GetInstallFolder()
        {
            return Path.GetDirectoryName(typeof(aaUtilities).Assembly.Location);
        }
    }
}
