/*
 * A user control for editing a pen, made of a color button, a drop-down of widths 1 to 10, and an
 * owner-drawn drop-down of dash styles that draws a sample line for each style. Changes in the
 * child controls are passed on as the three pen events; width and color changes also repaint the
 * style list, because its samples are drawn at the currently selected width. The pen properties
 * read and write the child controls directly, so the control keeps no pen state of its own.
 * PenProperties bundles them into, or applies them from, an aaPenProperties.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ElleLix.HistClient.UI
{
    public class aaPenEditor : System.Windows.Forms.UserControl
    {
        //==================================================
        // Events
        //==================================================
        #region Events

        //==================================================
        // Event Delegates
        //==================================================
        public delegate void PenColorChangedDelegate(object sender, EventArgs args);
        public delegate void PenWidthChangedDelegate(object sender, EventArgs args);
        public delegate void PenStyleChangedDelegate(object sender, EventArgs args);

        //==================================================
        // Events
        //==================================================
        public event PenColorChangedDelegate PenColorChanged;
        public event PenWidthChangedDelegate PenWidthChanged;
        public event PenStyleChangedDelegate PenStyleChanged;

        #endregion

        //==================================================
        // Local data members
        //==================================================
        #region Local data members

        private ElleLix.HistClient.Util.aaColorButton btnColor;
        private System.Windows.Forms.Label lblColor;
        private System.Windows.Forms.Label lblWidth;
        private System.Windows.Forms.Label lblStyle;
        private System.Windows.Forms.ComboBox cboStyle;
        private System.Windows.Forms.ComboBox cboWidth;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// The widths are boxed ints, so the (int) casts on cboWidth.SelectedItem unbox them, and
        /// PenWidth's setter finds an item by value equality of the boxed number.
        /// </summary>
        private readonly static object[] s_widths = new object[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };

        #endregion

        //==================================================
        // Construction
        //==================================================
        #region Construction

        [System.Security.Permissions.PermissionSet( System.Security.Permissions.SecurityAction.Demand, Name = "Execution" )]
        [System.Security.Permissions.SecurityPermission( System.Security.Permissions.SecurityAction.Assert, ControlThread = true )]
        public aaPenEditor()
        {
            //==================================================
            // Synchronize the current thread UI with the application
            //==================================================
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;

            // InitializeComponent creates the combo boxes, so it has to run before the lists below
            // are filled.
            InitializeComponent();

            //==================================================
            // Let background images show through
            //==================================================
            SetStyle( ControlStyles.SupportsTransparentBackColor, true );

            //==================================================
            // Populate the width combo box
            //==================================================
            cboWidth.Items.AddRange( s_widths );
            // Selecting index 0 (width 1) already raises SelectedValueChanged, but no one has
            // subscribed yet, so only the style list is invalidated.
            cboWidth.SelectedIndex = 0;

            //==================================================
            // Populate the line styles combo box
            //==================================================
            cboStyle.Items.Add( DashStyle.Solid );
            // The items are boxed DashStyle values; cboStyle_DrawItem and PenStyle cast them back,
            // so the list must hold only DashStyle values.
            cboStyle.Items.Add( DashStyle.Dash );
            cboStyle.Items.Add( DashStyle.DashDot );
            cboStyle.Items.Add( DashStyle.DashDotDot );
            cboStyle.Items.Add( DashStyle.Dot );
            // Starts on Solid; PenStyleChanged has no subscribers yet, so nothing is raised or
            // repainted.
            cboStyle.SelectedIndex = 0;
        }

        protected override void Dispose(bool disposing)
        {
            // Dropping all subscribers means the control no longer holds references to its
            // listeners after disposal.
            PenColorChanged = null;
            PenWidthChanged = null;
            PenStyleChanged = null;

            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(aaPenEditor));
            this.btnColor = new ElleLix.HistClient.Util.aaColorButton();
            this.lblColor = new System.Windows.Forms.Label();
            this.lblWidth = new System.Windows.Forms.Label();
            this.lblStyle = new System.Windows.Forms.Label();
            this.cboStyle = new System.Windows.Forms.ComboBox();
            this.cboWidth = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // btnColor
            // 
            this.btnColor.AccessibleDescription = ((string)(resources.GetObject("btnColor.AccessibleDescription")));
            this.btnColor.AccessibleName = ((string)(resources.GetObject("btnColor.AccessibleName")));
            this.btnColor.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnColor.Anchor")));
            this.btnColor.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnColor.BackgroundImage")));
            this.btnColor.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnColor.Dock")));
            this.btnColor.Enabled = ((bool)(resources.GetObject("btnColor.Enabled")));
            this.btnColor.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnColor.FlatStyle")));
            this.btnColor.Font = ((System.Drawing.Font)(resources.GetObject("btnColor.Font")));
            this.btnColor.Image = ((System.Drawing.Image)(resources.GetObject("btnColor.Image")));
            this.btnColor.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnColor.ImageAlign")));
            this.btnColor.ImageIndex = ((int)(resources.GetObject("btnColor.ImageIndex")));
            this.btnColor.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnColor.ImeMode")));
            this.btnColor.Location = ((System.Drawing.Point)(resources.GetObject("btnColor.Location")));
            this.btnColor.Name = "btnColor";
            this.btnColor.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnColor.RightToLeft")));
            this.btnColor.Size = ((System.Drawing.Size)(resources.GetObject("btnColor.Size")));
            this.btnColor.TabIndex = ((int)(resources.GetObject("btnColor.TabIndex")));
            this.btnColor.Text = resources.GetString("btnColor.Text");
            this.btnColor.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnColor.TextAlign")));
            this.btnColor.Visible = ((bool)(resources.GetObject("btnColor.Visible")));
            this.btnColor.BackColorChanged += new System.EventHandler(this.btnColor_BackColorChanged);
            // 
            // lblColor
            // 
            this.lblColor.AccessibleDescription = ((string)(resources.GetObject("lblColor.AccessibleDescription")));
            this.lblColor.AccessibleName = ((string)(resources.GetObject("lblColor.AccessibleName")));
            this.lblColor.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblColor.Anchor")));
            this.lblColor.AutoSize = ((bool)(resources.GetObject("lblColor.AutoSize")));
            this.lblColor.BackColor = System.Drawing.Color.Transparent;
            this.lblColor.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblColor.Dock")));
            this.lblColor.Enabled = ((bool)(resources.GetObject("lblColor.Enabled")));
            this.lblColor.Font = ((System.Drawing.Font)(resources.GetObject("lblColor.Font")));
            this.lblColor.Image = ((System.Drawing.Image)(resources.GetObject("lblColor.Image")));
            this.lblColor.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblColor.ImageAlign")));
            this.lblColor.ImageIndex = ((int)(resources.GetObject("lblColor.ImageIndex")));
            this.lblColor.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblColor.ImeMode")));
            this.lblColor.Location = ((System.Drawing.Point)(resources.GetObject("lblColor.Location")));
            this.lblColor.Name = "lblColor";
            this.lblColor.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblColor.RightToLeft")));
            this.lblColor.Size = ((System.Drawing.Size)(resources.GetObject("lblColor.Size")));
            this.lblColor.TabIndex = ((int)(resources.GetObject("lblColor.TabIndex")));
            this.lblColor.Text = resources.GetString("lblColor.Text");
            this.lblColor.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblColor.TextAlign")));
            this.lblColor.Visible = ((bool)(resources.GetObject("lblColor.Visible")));
            // 
            // lblWidth
            // 
            this.lblWidth.AccessibleDescription = ((string)(resources.GetObject("lblWidth.AccessibleDescription")));
            this.lblWidth.AccessibleName = ((string)(resources.GetObject("lblWidth.AccessibleName")));
            this.lblWidth.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblWidth.Anchor")));
            this.lblWidth.AutoSize = ((bool)(resources.GetObject("lblWidth.AutoSize")));
            this.lblWidth.BackColor = System.Drawing.Color.Transparent;
            this.lblWidth.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblWidth.Dock")));
            this.lblWidth.Enabled = ((bool)(resources.GetObject("lblWidth.Enabled")));
            this.lblWidth.Font = ((System.Drawing.Font)(resources.GetObject("lblWidth.Font")));
            this.lblWidth.Image = ((System.Drawing.Image)(resources.GetObject("lblWidth.Image")));
            this.lblWidth.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblWidth.ImageAlign")));
            this.lblWidth.ImageIndex = ((int)(resources.GetObject("lblWidth.ImageIndex")));
            this.lblWidth.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblWidth.ImeMode")));
            this.lblWidth.Location = ((System.Drawing.Point)(resources.GetObject("lblWidth.Location")));
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblWidth.RightToLeft")));
            this.lblWidth.Size = ((System.Drawing.Size)(resources.GetObject("lblWidth.Size")));
            this.lblWidth.TabIndex = ((int)(resources.GetObject("lblWidth.TabIndex")));
            this.lblWidth.Text = resources.GetString("lblWidth.Text");
            this.lblWidth.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblWidth.TextAlign")));
            this.lblWidth.Visible = ((bool)(resources.GetObject("lblWidth.Visible")));
            // 
            // lblStyle
            // 
            this.lblStyle.AccessibleDescription = ((string)(resources.GetObject("lblStyle.AccessibleDescription")));
            this.lblStyle.AccessibleName = ((string)(resources.GetObject("lblStyle.AccessibleName")));
            this.lblStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblStyle.Anchor")));
            this.lblStyle.AutoSize = ((bool)(resources.GetObject("lblStyle.AutoSize")));
            this.lblStyle.BackColor = System.Drawing.Color.Transparent;
            this.lblStyle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblStyle.Dock")));
            this.lblStyle.Enabled = ((bool)(resources.GetObject("lblStyle.Enabled")));
            this.lblStyle.Font = ((System.Drawing.Font)(resources.GetObject("lblStyle.Font")));
            this.lblStyle.Image = ((System.Drawing.Image)(resources.GetObject("lblStyle.Image")));
            this.lblStyle.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStyle.ImageAlign")));
            this.lblStyle.ImageIndex = ((int)(resources.GetObject("lblStyle.ImageIndex")));
            this.lblStyle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblStyle.ImeMode")));
            this.lblStyle.Location = ((System.Drawing.Point)(resources.GetObject("lblStyle.Location")));
            this.lblStyle.Name = "lblStyle";
            this.lblStyle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblStyle.RightToLeft")));
            this.lblStyle.Size = ((System.Drawing.Size)(resources.GetObject("lblStyle.Size")));
            this.lblStyle.TabIndex = ((int)(resources.GetObject("lblStyle.TabIndex")));
            this.lblStyle.Text = resources.GetString("lblStyle.Text");
            this.lblStyle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStyle.TextAlign")));
            this.lblStyle.Visible = ((bool)(resources.GetObject("lblStyle.Visible")));
            // 
            // cboStyle
            // 
            this.cboStyle.AccessibleDescription = ((string)(resources.GetObject("cboStyle.AccessibleDescription")));
            this.cboStyle.AccessibleName = ((string)(resources.GetObject("cboStyle.AccessibleName")));
            this.cboStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cboStyle.Anchor")));
            this.cboStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cboStyle.BackgroundImage")));
            this.cboStyle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cboStyle.Dock")));
            this.cboStyle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStyle.Enabled = ((bool)(resources.GetObject("cboStyle.Enabled")));
            this.cboStyle.Font = ((System.Drawing.Font)(resources.GetObject("cboStyle.Font")));
            this.cboStyle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cboStyle.ImeMode")));
            this.cboStyle.IntegralHeight = ((bool)(resources.GetObject("cboStyle.IntegralHeight")));
            this.cboStyle.ItemHeight = ((int)(resources.GetObject("cboStyle.ItemHeight")));
            this.cboStyle.Location = ((System.Drawing.Point)(resources.GetObject("cboStyle.Location")));
            this.cboStyle.MaxDropDownItems = ((int)(resources.GetObject("cboStyle.MaxDropDownItems")));
            this.cboStyle.MaxLength = ((int)(resources.GetObject("cboStyle.MaxLength")));
            this.cboStyle.Name = "cboStyle";
            this.cboStyle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cboStyle.RightToLeft")));
            this.cboStyle.Size = ((System.Drawing.Size)(resources.GetObject("cboStyle.Size")));
            this.cboStyle.TabIndex = ((int)(resources.GetObject("cboStyle.TabIndex")));
            this.cboStyle.Text = resources.GetString("cboStyle.Text");
            this.cboStyle.Visible = ((bool)(resources.GetObject("cboStyle.Visible")));
            this.cboStyle.SelectedValueChanged += new System.EventHandler(this.cboStyle_SelectedValueChanged);
            this.cboStyle.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cboStyle_DrawItem);
            // 
            // cboWidth
            // 
            this.cboWidth.AccessibleDescription = ((string)(resources.GetObject("cboWidth.AccessibleDescription")));
            this.cboWidth.AccessibleName = ((string)(resources.GetObject("cboWidth.AccessibleName")));
            this.cboWidth.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cboWidth.Anchor")));
            this.cboWidth.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cboWidth.BackgroundImage")));
            this.cboWidth.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cboWidth.Dock")));
            this.cboWidth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboWidth.Enabled = ((bool)(resources.GetObject("cboWidth.Enabled")));
            this.cboWidth.Font = ((System.Drawing.Font)(resources.GetObject("cboWidth.Font")));
            this.cboWidth.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cboWidth.ImeMode")));
            this.cboWidth.IntegralHeight = ((bool)(resources.GetObject("cboWidth.IntegralHeight")));
            this.cboWidth.ItemHeight = ((int)(resources.GetObject("cboWidth.ItemHeight")));
            this.cboWidth.Location = ((System.Drawing.Point)(resources.GetObject("cboWidth.Location")));
            this.cboWidth.MaxDropDownItems = ((int)(resources.GetObject("cboWidth.MaxDropDownItems")));
            this.cboWidth.MaxLength = ((int)(resources.GetObject("cboWidth.MaxLength")));
            this.cboWidth.Name = "cboWidth";
            this.cboWidth.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cboWidth.RightToLeft")));
            this.cboWidth.Size = ((System.Drawing.Size)(resources.GetObject("cboWidth.Size")));
            this.cboWidth.TabIndex = ((int)(resources.GetObject("cboWidth.TabIndex")));
            this.cboWidth.Text = resources.GetString("cboWidth.Text");
            this.cboWidth.Visible = ((bool)(resources.GetObject("cboWidth.Visible")));
            this.cboWidth.SelectedValueChanged += new System.EventHandler(this.cboWidth_SelectedValueChanged);
            // 
            // aaPenEditor
            // 
            this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
            this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.cboWidth);
            this.Controls.Add(this.cboStyle);
            this.Controls.Add(this.lblStyle);
            this.Controls.Add(this.lblWidth);
            this.Controls.Add(this.lblColor);
            this.Controls.Add(this.btnColor);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "aaPenEditor";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.ResumeLayout(false);

        }
        #endregion

        //==================================================
        // Local Methods
        //==================================================
        #region Local Methods

        private void cboStyle_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            // Falls back to width 1 when no width is selected, such as after PenWidth was set to
            // zero or less.
            int width = 1;
            if( cboWidth.SelectedItem != null ) width = (int)cboWidth.SelectedItem;

            // Draw the background
            e.DrawBackground();

            // Index is -1 when the closed box has no selection; then only the background and focus
            // rectangle are drawn.
            if( e.Index >= 0 )
            {
                // use same color making this example work also for former OS than Win.XP 
                using( Pen pen = new Pen( e.ForeColor, width ) )
                {
                    // Draw line example
                    pen.DashStyle = (DashStyle)(cboStyle.Items[e.Index]);
                    // The sample line runs across the vertical middle of the item; for Top 20 and
                    // Bottom 36 it is drawn at y = (20 + 36) / 2 = 28.
                    Rectangle rect = e.Bounds;
                    e.Graphics.DrawLine( pen, rect.Left, (rect.Top + rect.Bottom) / 2, 
                        rect.Right, (rect.Top + rect.Bottom) / 2 );
                }
            }

            // Draw the focus rectangle if appropriate.
            e.DrawFocusRectangle();
        }

        /// <summary>
        /// Passes the width combo box on as the sender. The parent is repainted, including its
        /// children, only when someone is subscribed, so that whatever it draws with the new width
        /// shows at once.
        /// </summary>
        [System.Security.Permissions.UIPermission( System.Security.Permissions.SecurityAction.Assert, Window = System.Security.Permissions.UIPermissionWindow.AllWindows )]
        private void cboWidth_SelectedValueChanged(object sender, System.EventArgs e)
        {
            // Invalidate this item so that the example in the pen style will be displayed using the newly selected width
            cboStyle.Invalidate();

            // Raise the width changed event
            if( PenWidthChanged != null )
            {
                PenWidthChanged( sender, e );

                // A control that has not been placed in a container has no Parent, so the repaint
                // is skipped.
                if( Parent != null )
                    Parent.Invalidate( true );
            }
        }

        /// <summary>
        /// Passes the color button on as the sender; unlike width and style changes, the parent is
        /// not repainted here.
        /// </summary>
        private void btnColor_BackColorChanged(object sender, System.EventArgs e)
        {
            // Invalidate this item so that the example in the pen style will be displayed using the newly selected color
            cboStyle.Invalidate();

            // Raise the color changed event
            if( PenColorChanged != null )
            {
                PenColorChanged( sender, e );
            }
        }

        /// <summary>
        /// Same pattern as the width handler, but here a missing Parent is handled by the empty
        /// catch rather than a null check.
        /// </summary>
        [System.Security.Permissions.UIPermission( System.Security.Permissions.SecurityAction.Assert, Window = System.Security.Permissions.UIPermissionWindow.AllWindows )]
        private void cboStyle_SelectedValueChanged(object sender, System.EventArgs e)
        {
            // Raise the style changed event
            if( PenStyleChanged != null )
            {
                PenStyleChanged( sender, e );

                try
                {
                    Parent.Invalidate( true );
                }
                catch
                {

                }
            }
        }

        #endregion

        //==================================================
        // Properties
        //==================================================
        #region Properties

        public Color PenColor
        {
            // The color is kept only as the button's BackColor, so setting it goes through
            // btnColor_BackColorChanged and can raise PenColorChanged.
            get
            {
                return btnColor.BackColor;
            }
            set
            {
                btnColor.BackColor = value;
            }
        }

        /// <summary>
        /// Zero stands for no selected width; the list never contains it.
        /// </summary>
        public int PenWidth
        {
            get
            {
                if( cboWidth.SelectedItem == null ) return 0;
                return (int)cboWidth.SelectedItem;
            }
            set
            {
                // Any value of zero or less clears the selection, and a later read returns 0.
                if( value <= 0 )
                {
                    cboWidth.SelectedItem = null;
                    return;
                }

                cboWidth.SelectedItem = value;
            }
        }

        /// <summary>
        /// DashStyle.Custom serves as the no-selection marker, because the list never contains
        /// Custom; setting Custom clears the selection.
        /// </summary>
        public DashStyle PenStyle
        {
            get
            {
                if( cboStyle.SelectedItem == null ) return DashStyle.Custom;
                return (DashStyle)cboStyle.SelectedItem;
            }
            set
            {
                if( value == DashStyle.Custom ) { cboStyle.SelectedItem = null; return; }
                cboStyle.SelectedItem = value;
            }
        }

        /// <summary>
        /// Get builds a new snapshot each time, so changing the returned object does not affect the
        /// control. Set applies color, then width, then style, and each step can raise its own
        /// change event; a null value throws.
        /// </summary>
        public aaPenProperties PenProperties
        {
            get
            {
                return new aaPenProperties( PenColor, PenWidth, PenStyle );
            }
            set
            {
                PenColor = value.Color;
                PenWidth = value.Width;
                PenStyle = value.DashStyle;
            }
        }

        #endregion
    }
}
