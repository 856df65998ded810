/*
 * Opens the main window and checks its title, top menus, list columns and the status text it
 * starts with.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ETSnitch.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowOpensWithMenusColumnsAndStatus()
        {
            using (Form1 oForm = Ui.Open())
            {
                Assert.Equal("ETSnitch", oForm.Text);
                MenuStrip oMenu = oForm.MainMenuStrip;
                Assert.Equal(new[] { "File", "View", "Reports", "Help" },
                    oMenu.Items.Cast<ToolStripItem>().Select(o => o.Text).ToArray());
                ListView oList = Ui.Get<ListView>(oForm, "_oList");
                Assert.Equal(new[] { "Time", "Map", "From", "To", "Message" },
                    oList.Columns.Cast<ColumnHeader>().Select(o => o.Text).ToArray());
                // The status reads Done before any log has been loaded.
                Assert.Equal("Done", Ui.Get<ToolStripStatusLabel>(oForm, "_oStatus").Text);
            }
        }
    }
}
