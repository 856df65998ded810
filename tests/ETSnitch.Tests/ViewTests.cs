/*
 * Loads two logs, nine rows in all, and checks how View menu choices, column clicks, saving and
 * reports change what the list shows. The list runs in virtual mode, so rows are read through its
 * Items indexer up to VirtualListSize. Each save drives the form's SaveFileDialog by file name,
 * with the extension picking the output format.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ETSnitch.Tests
{
    public class ViewTests
    {
        private static Form1 Loaded()
        {
            Form1 oForm = Ui.Open();
            Ui.Load(oForm, OpenTests.Log1, OpenTests.Log2);
            return oForm;
        }

        private static string[] Shown(Form1 oForm, int nColumn)
        {
            ListView oList = Ui.Get<ListView>(oForm, "_oList");
            return Enumerable.Range(0, oList.VirtualListSize).Select(i => oList.Items[i].SubItems[nColumn].Text).ToArray();
        }

        private static int Click(Form1 oForm, string sItem)
        {
            Ui.Get<ToolStripMenuItem>(oForm, sItem).PerformClick();
            return OpenTests.Visible(oForm).Count;
        }

        [Fact]
        public void ViewMenuChoicesChangeWhatIsShown()
        {
            using (Form1 oForm = Loaded())
            {
                // With the default choices 8 rows show; unchecking main chat leaves 6, and
                // checking it again restores 8.
                Assert.Equal(6, Click(oForm, "_oViewMain"));
                Assert.False(Ui.Get<ToolStripMenuItem>(oForm, "_oViewMain").Checked);
                Assert.Equal(8, Click(oForm, "_oViewMain"));

                // The command choices act as one group. Picking misc unchecks Hide and shows all 9
                // rows, Only keeps the single !kick row, and Hide returns to 8.
                Assert.Equal(9, Click(oForm, "miscToolStripMenuItem"));
                Assert.False(Ui.Get<ToolStripMenuItem>(oForm, "_oViewCommandsHide").Checked);
                Assert.Equal(1, Click(oForm, "_oViewCommandsOnly"));
                Assert.Equal("!kick Carl", OpenTests.Visible(oForm)[0].Message);
                Assert.Equal(8, Click(oForm, "_oViewCommandsHide"));

                // The intermission choices work the same way, and mixed brings back the 8 rows of
                // the start.
                Assert.Equal(2, Click(oForm, "_oViewIntermissionOnly"));
                Assert.Equal(6, Click(oForm, "_oViewIntermissionHide"));
                Assert.Equal(8, Click(oForm, "mixedToolStripMenuItem"));
                Assert.Equal("Showing 8 of 9", OpenTests.Status(oForm));
            }
        }

        [Fact]
        public void ColumnClickSortsAndASecondClickReverses()
        {
            using (Form1 oForm = Loaded())
            {
                ListView oList = Ui.Get<ListView>(oForm, "_oList");
                // Column 2 is From, so rows group by sender; the messages in column 4 show the
                // order.
                Ui.Call(oForm, "OnColumnClick", oList, new ColumnClickEventArgs(2));
                Assert.Equal(
                    new[] { "admins here", "private", "go go go", "got it", "gg", "hello all", "psst", "next map" },
                    Shown(oForm, 4));

                // A second click on the same column gives the exact reverse.
                Ui.Call(oForm, "OnColumnClick", oList, new ColumnClickEventArgs(2));
                Assert.Equal(
                    new[] { "next map", "psst", "hello all", "gg", "got it", "go go go", "private", "admins here" },
                    Shown(oForm, 4));

                // A new column sorts ascending again, and times read zero-padded as hh:mm:ss.
                Ui.Call(oForm, "OnColumnClick", oList, new ColumnClickEventArgs(0));
                Assert.Equal(
                    new[] { "00:00:03", "00:00:04", "00:00:10", "00:00:12", "00:00:25", "00:00:26", "00:00:40", "01:00:10" },
                    Shown(oForm, 0));
                Assert.Equal(5, oList.Columns.Count);
            }
        }

        private static string Save(Form1 oForm, string sExtension)
        {
            string sPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + sExtension);
            Ui.Get<SaveFileDialog>(oForm, "_oSaveFile").FileName = sPath;
            // The dialog's Save button is clicked once it shows, so the file name set above is
            // used.
            Ui.Modal(() => Ui.Call(oForm, "_SaveFile"), "Save");
            return File.ReadAllText(sPath);
        }

        [Fact]
        public void SaveWritesTheShownRowsInTheFormatOfTheExtension()
        {
            using (Form1 oForm = Loaded())
            {
                Ui.Get<ToolStripMenuItem>(oForm, "_oViewMain").PerformClick();
                Ui.Get<ToolStripMenuItem>(oForm, "_oViewTeam").PerformClick();
                Ui.Get<ToolStripMenuItem>(oForm, "_oViewFireTeam").PerformClick();
                Ui.Get<ToolStripMenuItem>(oForm, "_oViewAdmin").PerformClick();
                // With main, team, fireteam and admin chat hidden, only the 3 privmsg rows remain.
                Assert.Equal(3, OpenTests.Visible(oForm).Count);

                // CSV is time;command;cleaned sender;raw recipient;message, in shown order rather
                // than by time. Carriage returns are removed so the check holds with either line
                // ending.
                Assert.Equal(
                    "00:00:25;privmsg;Bob;^4Al^7ice;psst\n00:00:26;privmsg;Alice;^1Bob;got it\n00:00:04;privmsg;Alice;^1Bob;private\n",
                    Save(oForm, ".csv").Replace("\r", ""));
                Assert.StartsWith("00:00:25:privmsg:Bob:^4Al^7ice:psst", Save(oForm, ".log"));

                // HTML wraps the rows in an html element, colourising the sender and giving the
                // message its command colour, while the recipient keeps its codes.
                string sHtml = Save(oForm, ".htm");
                Assert.StartsWith("<html>", sHtml);
                Assert.Contains(
                    "00:00:25 <font color=\"#FFFFFF\"></font><font color=\"#DA0120\">Bob</font>->^4Al^7ice:<font color=\"#A7905E\">psst</font><br>",
                    sHtml);
                Assert.EndsWith("</html>", sHtml.TrimEnd());

                // BB code puts the time in a black colour tag and marks up the sender and message
                // the same way.
                Assert.StartsWith(
                    "[color=#000000]00:00:25[/color][color=#FFFFFF][/color][color=#DA0120]Bob[/color]->^4Al^7ice:[color=#A7905E]psst[/color]",
                    Save(oForm, ".bb"));
            }
        }

        [Fact]
        public void ReportsCountChattersAndCommandsMostFirst()
        {
            using (Form1 oForm = Ui.Open())
            {
                // Three extra lines are appended: an upper-case !KICK, a !ban and a sayteam line
                // from an uncoloured Alice.
                Ui.Load(oForm, OpenTests.Log1 + "0:50 say: ^1Bob: !KICK Dan\n0:51 say: ^4Alice: !ban Eve\n0:52 sayteam: Alice: more\n");

                Report oReport = (Report)Ui.Modal(() => Ui.Get<ToolStripMenuItem>(oForm, "bigestChattersToolStripMenuItem").PerformClick());
                Assert.Equal(new[] { "Name", "Chats" }, Columns(oReport));
                Assert.Equal(new[] { "Alice 4", "Bob 3" }, Rows(oReport));

                oReport = (Report)Ui.Modal(() => Ui.Get<ToolStripMenuItem>(oForm, "commandUsageToolStripMenuItem").PerformClick());
                Assert.Equal(new[] { "Command", "Usage" }, Columns(oReport));
                // !KICK is counted under !kick because commands are lower-cased, and rows run from
                // the largest count down.
                Assert.Equal(new[] { "!kick 2", "!ban 1" }, Rows(oReport));
            }
        }

        private static string[] Columns(Report oReport)
        {
            return Ui.Get<ListView>(oReport, "_oList").Columns.Cast<ColumnHeader>().Select(o => o.Text).ToArray();
        }

        private static string[] Rows(Report oReport)
        {
            return Ui.Get<ListView>(oReport, "_oList").Items.Cast<ListViewItem>()
                .Select(o => o.Text + " " + o.SubItems[1].Text).ToArray();
        }
    }
}
