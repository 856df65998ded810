/*
 * Drives the About, Error, Help and Exit paths of the main window through reflection and checks
 * what each one shows. Dialogs are opened through Ui.Modal, which closes them from a timer and
 * hands back the form, so its controls can still be read after it closes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ETSnitch.Tests
{
    public class DialogTests
    {
        [Fact]
        public void AboutShowsTheAssemblyNameAndVersion()
        {
            using (Form1 oForm = Ui.Open())
            {
                About oAbout = (About)Ui.Modal(() => Ui.Get<ToolStripMenuItem>(oForm, "aboutToolStripMenuItem").PerformClick());
                Assert.Equal("ETSnitch", Ui.Get<Label>(oAbout, "_oName").Text);
                Assert.Equal("Version 1.0.0.0", Ui.Get<Label>(oAbout, "_oVersion").Text);
            }
        }

        [Fact]
        public void HandleShowsTheErrorWithWhatProgramKeptThenExits()
        {
            Form1 oForm = Ui.Open();
            // Error reads Program's log queue and find text on load, so both are seeded before
            // Handle runs.
            Queue<string> oLog = Ui.Get<Queue<string>>(Ui.Program, "Log");
            oLog.Clear();
            oLog.Enqueue("0:10 say: ^1Bob: hello all");
            oLog.Enqueue("0:1x broken");
            Ui.Program.GetField("FindText").SetValue(null, "hel*o");

            Exception oException = new InvalidOperationException("boom");
            Error oError = (Error)Ui.Modal(() => Ui.Call(Ui.Program, "Handle", oException));

            Assert.StartsWith("System.InvalidOperationException: boom", Ui.Get<TextBox>(oError, "_oMessage").Text);
            Assert.Equal(new[] { "0:10 say: ^1Bob: hello all", "0:1x broken" }, Ui.Get<TextBox>(oError, "_oLog").Lines);
            Assert.Equal("hel*o", Ui.Get<TextBox>(oError, "_oFindText").Text);
            // Once the dialog closes, Handle is expected to end the run; pumping messages lets
            // that reach the main window, which must then be hidden.
            Application.DoEvents();
            Assert.False(oForm.Visible);
        }

        [Fact]
        public void HelpItemNamesTheLocalFileWhenItIsThere()
        {
            // The help item's text is chosen when the form is built, so help.htm must exist before
            // Open; the finally removes it so later forms see no file.
            File.WriteAllText("help.htm", "<html></html>");
            try
            {
                using (Form1 oForm = Ui.Open())
                {
                    Assert.Equal("Help", Ui.Get<ToolStripMenuItem>(oForm, "onlineHelpToolStripMenuItem").Text);
                }
            }
            finally
            {
                File.Delete("help.htm");
            }
            using (Form1 oForm = Ui.Open())
            {
                Assert.Equal("Online Help", Ui.Get<ToolStripMenuItem>(oForm, "onlineHelpToolStripMenuItem").Text);
            }
        }

        [Fact]
        public void ExitClosesTheMainWindow()
        {
            Form1 oForm = Ui.Open();
            Ui.Get<ToolStripMenuItem>(oForm, "exitToolStripMenuItem").PerformClick();
            Assert.True(oForm.IsDisposed);
        }
    }
}
