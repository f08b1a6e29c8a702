/*
 * Builds a modal About box for one of several client application kinds. The constructor maps the
 * ApplicationType to localization keys and image names. It fills the labels through a shared
 * localizer, puts the current brand name into the product and title text, and asks the brand
 * helper for an image before trying an embedded resource. Version and build date come from
 * whichever assembly calls the constructor. The legal link opens a fixed web page.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Permissions;

namespace ElleLix.HistClient.UI
{
	public class HCAboutDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Panel pnl_background;
		private System.Windows.Forms.Label lbl_copyrightlongtext;
		private System.Windows.Forms.Label lbl_builddate;
		private System.Windows.Forms.Label lbl_builddatelabel;
		private System.Windows.Forms.Label lbl_version;
		private System.Windows.Forms.Label lbl_versionlabel;
		private System.Windows.Forms.Label lbl_copyrightnotice;
		private System.Windows.Forms.Label lbl_programname;		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        private System.Windows.Forms.LinkLabel lbl_legallink;
        
        /// <summary>
        /// The Assert lets the constructor change the thread's UI culture even when callers further
        /// up the stack lack the ControlThread permission.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.Assert, ControlThread = true)]
        public HCAboutDialog(ApplicationType type)
		{
			// This runs before InitializeComponent so that ApplyResources and the localizer pick
			// resources for the user's regional culture. The change stays on the calling thread
			// after the dialog closes.
			System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;
			InitializeComponent();

            // default strings, do not localize.
            string lcBitmapStringId = string.Empty;            
            string lcProductNameId = string.Empty;
            string lcTitleBarId = string.Empty;         
            string imageFileName = string.Empty;

			// A type not listed here leaves all keys and the image name empty.
			switch(type)
			{
				case ApplicationType.TrendApplication:
                    imageFileName = "TrendAppAboutBitmap.png";
					lcProductNameId = "About_lbl_programname_trend";
					lcTitleBarId = "About_title_trend";
					break;
				case ApplicationType.TrendControl:
                    imageFileName = "TrendAppAboutBitmap.png";
					lcProductNameId = "About_lbl_programname_trend_control";
					lcTitleBarId = "About_title_trend_control";
					break;
				case ApplicationType.QueryApplication:
                    imageFileName = "QueryAppAboutBitmap.png";
					lcProductNameId = "About_lbl_programname_query";
					lcTitleBarId = "About_title_query";
					break;
				case ApplicationType.QueryControl:
                    imageFileName = "QueryAppAboutBitmap.png";
					lcProductNameId = "About_lbl_programname_query_control";
					lcTitleBarId = "About_title_query_control";
					break;
				case ApplicationType.WorkbookApplication:
                    lcBitmapStringId = "ElleLix.HistClient.UI.Images.WorkbookAbout.png";
                    imageFileName = "WorkbookAbout.png";
					lcProductNameId = "About_lbl_programname_workbook";
					lcTitleBarId = "About_title_workbook";
					break;
				case ApplicationType.ReportApplication:
                    lcBitmapStringId = "ElleLix.HistClient.UI.Images.ReportAbout.png";
                    imageFileName = "ReportAbout.png";
					lcProductNameId = "About_lbl_programname_report";
					lcTitleBarId = "About_title_report";
					break;

				default:
					break;
			}

			this.lbl_copyrightnotice.Text = s_localizer.GetString("About_lbl_copyrightnotice");
			this.lbl_versionlabel.Text = s_localizer.GetString("About_lbl_versionlabel");
			this.lbl_builddatelabel.Text = s_localizer.GetString("About_lbl_builddatelabel");
            this.lbl_copyrightlongtext.Text = s_localizer.GetString("About_lbl_copyrightlongtext");
			
            string programName = s_localizer.GetString(lcProductNameId);
            // Every occurrence of the fixed token in the localized text is replaced by the current
            // brand name, so a string holding the token twice gets the brand twice.
            this.lbl_programname.Text = programName.Replace("MELNOVO", ElleLix.HistClient.Util.BrandHelper.Instance.BrandName);
            string titleBarText = s_localizer.GetString(lcTitleBarId);
            this.Text = titleBarText.Replace("MELNOVO", ElleLix.HistClient.Util.BrandHelper.Instance.BrandName);
            // GetImage receives only the bare file name. A null result sends control to the
            // embedded fallback.
            this.pictureBox1.Image = ElleLix.HistClient.Util.BrandHelper.Instance.GetImage(imageFileName);
						
			// fall back to the embedded bitmap when the brand supplies no image
			if ((null == pictureBox1.Image) && (false == string.IsNullOrEmpty(lcBitmapStringId)))
			{
				try
				{							
					// The resource is looked up in the executing assembly, this library, whereas
					// the version below is read from the calling assembly.
					System.IO.Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(lcBitmapStringId);
					this.pictureBox1.Image = (Bitmap)Bitmap.FromStream(stream);										
				}
				catch (ArgumentException ex)
				{
					// A failed load shows an error box and leaves the picture empty, and
					// construction continues.
					ElleLix.HistClient.Util.aaSandBox.MessageBox(this, ex.Message, s_localizer.GetString("UI_HCAbtDlg_Err"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
				}
			}

			// Get the version from the assembly that is calling this
			string assemblylocation = System.Reflection.Assembly.GetCallingAssembly().Location;
			string productversion = new ElleLix.HistClient.Util.aaHistClientGlobalFunctions().GetAFVersion() + ", " + System.Diagnostics.FileVersionInfo.GetVersionInfo(assemblylocation).FileVersion.ToString();
			this.lbl_version.Text = productversion;
            // This is the file's creation time on disk, so copying or reinstalling the file
            // changes the date shown. It is formatted as a long date in the current culture.
            this.lbl_builddate.Text = File.GetCreationTime(assemblylocation).ToLongDateString();
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Child components are released only on explicit disposal, and the base form is always
			// disposed.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HCAboutDialog));
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.pnl_background = new System.Windows.Forms.Panel();
            this.lbl_legallink = new System.Windows.Forms.LinkLabel();
			this.lbl_copyrightlongtext = new System.Windows.Forms.Label();
			this.lbl_builddate = new System.Windows.Forms.Label();
			this.lbl_builddatelabel = new System.Windows.Forms.Label();
			this.lbl_version = new System.Windows.Forms.Label();
			this.lbl_versionlabel = new System.Windows.Forms.Label();
			this.lbl_copyrightnotice = new System.Windows.Forms.Label();
			this.lbl_programname = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.pnl_background.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox4
			// 
			resources.ApplyResources(this.groupBox4, "groupBox4");
			this.groupBox4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.TabStop = false;
			// 
			// pictureBox1
			// 
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// 
			// btnOk
			// 
			resources.ApplyResources(this.btnOk, "btnOk");
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnOk.Name = "btnOk";
			// 
			// pnl_background
			// 
			this.pnl_background.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.pnl_background.Controls.Add(this.lbl_legallink);
			this.pnl_background.Controls.Add(this.lbl_copyrightlongtext);
			this.pnl_background.Controls.Add(this.lbl_builddate);
			this.pnl_background.Controls.Add(this.lbl_builddatelabel);
			this.pnl_background.Controls.Add(this.lbl_version);
			this.pnl_background.Controls.Add(this.lbl_versionlabel);
			this.pnl_background.Controls.Add(this.lbl_copyrightnotice);
			this.pnl_background.Controls.Add(this.lbl_programname);
			resources.ApplyResources(this.pnl_background, "pnl_background");
			this.pnl_background.Name = "pnl_background";
			// 
            // lbl_legallink
            // 
            resources.ApplyResources(this.lbl_legallink, "lbl_legallink");
            this.lbl_legallink.Name = "lbl_legallink";
            this.lbl_legallink.TabStop = true;
            this.lbl_legallink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbl_legallink_LinkClicked);
			// 
			// lbl_copyrightlongtext
			// 
			this.lbl_copyrightlongtext.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.lbl_copyrightlongtext, "lbl_copyrightlongtext");
			this.lbl_copyrightlongtext.Name = "lbl_copyrightlongtext";
			// 
			// lbl_builddate
			// 
			resources.ApplyResources(this.lbl_builddate, "lbl_builddate");
			this.lbl_builddate.Name = "lbl_builddate";
			// 
			// lbl_builddatelabel
			// 
			resources.ApplyResources(this.lbl_builddatelabel, "lbl_builddatelabel");
			this.lbl_builddatelabel.Name = "lbl_builddatelabel";
			// 
			// lbl_version
			// 
			resources.ApplyResources(this.lbl_version, "lbl_version");
			this.lbl_version.Name = "lbl_version";
			// 
			// lbl_versionlabel
			// 
			resources.ApplyResources(this.lbl_versionlabel, "lbl_versionlabel");
			this.lbl_versionlabel.Name = "lbl_versionlabel";
			// 
			// lbl_copyrightnotice
			// 
			resources.ApplyResources(this.lbl_copyrightnotice, "lbl_copyrightnotice");
			this.lbl_copyrightnotice.Name = "lbl_copyrightnotice";
			// 
			// lbl_programname
			// 
			resources.ApplyResources(this.lbl_programname, "lbl_programname");
			this.lbl_programname.Name = "lbl_programname";
			// 
			// HCAboutDialog
			// 
			this.AcceptButton = this.btnOk;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.btnOk;
			this.Controls.Add(this.pnl_background);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.btnOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "HCAboutDialog";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.pnl_background.ResumeLayout(false);
			this.pnl_background.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		/// <summary>
		/// This is a static field, so all dialogs share one localizer, and it is created before any
		/// constructor body runs.
		/// </summary>
		private static ElleLix.HistClient.Util.aaLocalizer s_localizer = ElleLix.HistClient.Util.aaLocalizer.GetLocalizer("ElleLix.HistClient.UI.Localization");

        private void lbl_legallink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the fixed legal page with the shell's default handler for web addresses.
            System.Diagnostics.Process.Start("https://www.vendor.example/en/legal");
        }
	}
}
