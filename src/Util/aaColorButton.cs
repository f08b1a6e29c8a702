using System;
using System.Windows.Forms;

namespace ElleLix.HistClient.Util
{
    /// <summary>
    /// A button that shows a colour as its background; a click lets the user pick another colour,
    /// which becomes the BackColor (raising BackColorChanged).
    /// </summary>
    public class aaColorButton : Button
    {
        /// <summary>
        /// Opens a colour dialog on the current colour and takes the colour the user picks.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);

            using (ColorDialog dialog = new ColorDialog())
            {
                dialog.Color = BackColor;
                if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
                {
                    BackColor = dialog.Color;
                }
            }
        }
    }
}
