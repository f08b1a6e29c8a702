/*
 * Checks the about dialog for each application type and the error reporting of the workbook and
 * report runners. The about checks build the expected text from the brand name, the version from
 * aaHistClientGlobalFunctions, and the file version and creation time of the test assembly. The
 * dialog is opened modally through ModalDialogs, which reads it and presses OK.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using ElleLix.HistClient.Util;
using Xunit;

namespace ElleLix.HistClient.UI.Tests
{
    public class AboutAndRunnerTests
    {
        [Theory]
        [InlineData(ApplicationType.TrendControl, "Trend Control", false)]
        [InlineData(ApplicationType.QueryControl, "Query Control", false)]
        [InlineData(ApplicationType.TrendApplication, "Trend", false)]
        [InlineData(ApplicationType.QueryApplication, "Query", false)]
        [InlineData(ApplicationType.WorkbookApplication, "Workbook", true)]
        [InlineData(ApplicationType.ReportApplication, "Report", true)]
        public void AboutBox_ShowsBrandedProductVersionAndImage(ApplicationType type, string product, bool embeddedImage)
        {
            // For TrendControl the expected name is the brand name followed by " Historian Client
            // Trend Control", and the caption is "About " plus that name.
            string name = BrandHelper.Instance.BrandName + " Historian Client " + product;
            // The labels are expected to describe the calling assembly, which here is the test
            // assembly, so its path supplies the file version and date asserted below.
            string caller = typeof(AboutAndRunnerTests).Assembly.Location;
            string shown = null;
            using (var dialog = new HCAboutDialog(type))
            {
                // ShowDialog blocks, so the answer runs from the timer inside the dialog's own
                // message loop, captures the whole dialog text and closes it with OK.
                ModalDialogs.Answer(() => dialog.ShowDialog(), form => { shown = ModalDialogs.Text(form); ModalDialogs.Press("OK")(form); });
                Assert.Equal("About " + name, dialog.Text);
                Assert.Equal(name, dialog.Controls.Find("lbl_programname", true)[0].Text);
                Assert.Equal(new aaHistClientGlobalFunctions().GetAFVersion() + ", " + FileVersionInfo.GetVersionInfo(caller).FileVersion,
                    dialog.Controls.Find("lbl_version", true)[0].Text);
                Assert.Equal(File.GetCreationTime(caller).ToLongDateString(), dialog.Controls.Find("lbl_builddate", true)[0].Text);
                // Only the Workbook and Report rows expect a picture in pictureBox1.
                Assert.Equal(embeddedImage, ((PictureBox)dialog.Controls.Find("pictureBox1", true)[0]).Image != null);
            }
            Assert.Contains("Version:", shown);
        }

        [Fact]
        public void AboutBox_OpensForAnUnlistedType()
        {
            // 99 is not one of the types in the theory above: the dialog still opens, with an
            // empty caption, and still starts its version label with the AF version.
            using (var dialog = new HCAboutDialog((ApplicationType)99))
            {
                Assert.Equal("", dialog.Text);
                Assert.StartsWith(new aaHistClientGlobalFunctions().GetAFVersion() + ", ", dialog.Controls.Find("lbl_version", true)[0].Text);
            }
        }

        [Fact]
        public void WorkbookRunner_ReportsMissingAddinThenFailedActivation()
        {
            string addin = Path.Combine(aaUtilities.GetInstallFolder(), "HistClient.xla");
            var runner = new aaHistClientWorkbookRunner { SourceFile = "in.xls", OutputFile = "out" };
            // With no add-in file in the install folder, Run fails before anything else and names
            // the expected path.
            Assert.False(runner.Run());
            Assert.Equal(-1, runner.ErrNumber);
            Assert.Equal("The add-in file " + addin + " does not exist.", runner.ErrDescription);

            // An empty file is enough to get past the existence check to the activation step,
            // which is expected to fail.
            File.WriteAllText(addin, "");
            try
            {
                Assert.Equal("", runner.RunReport("in.xls", "out", "", 1, "", 0, "", 0, "20240102 03:04:05.006", "", 0));
                Assert.Equal(-1, runner.ErrNumber);
                Assert.StartsWith("Excel could not be started: ", runner.ErrDescription);
            }
            finally
            {
                // Deleting the add-in in finally keeps later runs seeing it absent even when an
                // assertion fails.
                File.Delete(addin);
            }
        }

        [Fact]
        public void ReportRunner_ReportsFailedActivation()
        {
            var runner = new aaHistClientReportRunner { SourceFile = "in.doc", OutputFile = "out" };
            Assert.False(runner.Run());
            Assert.Equal(-1, runner.ErrNumber);
            Assert.NotEqual("", runner.ErrDescription);
        }
    }
}
