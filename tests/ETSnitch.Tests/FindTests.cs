/*
 * Checks the Find/Filter box. With Find chosen, Enter selects the next visible row matching a
 * wildcard pattern and starts over at the top after the last match. With Filter chosen, Enter
 * hides the rows that don't match. Each Enter goes straight to the KeyUp handler, and any message
 * box it raises comes back from Ui.Modal.
 */
using System.Windows.Forms;
using Xunit;

namespace ETSnitch.Tests
{
    public class FindTests
    {
        [Fact]
        public void TheBoxShowsAtItsDesignedWidth()
        {
            using (Form1 oForm = Ui.Open())
            {
                ToolStripTextBox oBox = Ui.Get<ToolStripTextBox>(oForm, "_oFilter");
                Assert.Equal(500, oBox.Width);
                // Both widths are checked: the tool strip item's and that of the TextBox it hosts.
                Assert.Equal(500, oBox.TextBox.Width);
            }
        }

        /// <summary>
        /// Types sText in the box with sType chosen in the combo, then presses Enter.
        /// </summary>
        private static Form Enter(Form1 oForm, string sType, string sText)
        {
            Ui.Get<ToolStripComboBox>(oForm, "_oFilterType").SelectedItem = sType;
            Ui.Get<ToolStripTextBox>(oForm, "_oFilter").Text = sText;
            // Modal returns null when no message box opens, which tells a silent Enter apart from
            // a "no matches" message.
            return Ui.Modal(() => Ui.Call(oForm, "toolStripTextBox1_KeyUp", null, new KeyEventArgs(Keys.Return)));
        }

        private static int Selected(Form1 oForm)
        {
            ListView oList = Ui.Get<ListView>(oForm, "_oList");
            return oList.SelectedIndices.Count == 0 ? -1 : oList.SelectedIndices[0];
        }

        [Fact]
        public void FindSelectsTheNextMatchAndWraps()
        {
            using (Form1 oForm = Ui.Open())
            {
                Ui.Load(oForm, OpenTests.Log1, OpenTests.Log2);

                // Text of only spaces is ignored, with no message and no selection.
                Assert.Null(Enter(oForm, "Find", "   "));
                Assert.Equal(-1, Selected(oForm));

                // The first row matches too when nothing is selected yet.
                Assert.Null(Enter(oForm, "Find", "b?B"));
                Assert.Equal(0, Selected(oForm));
                // Each further Enter searches after the selected row. b?B, with ? as one character
                // and case ignored, matches rows 0, 2 and 5, then wraps back to 0.
                Enter(oForm, "Find", "b?B");
                Assert.Equal(2, Selected(oForm));
                Enter(oForm, "Find", "b?B");
                Assert.Equal(5, Selected(oForm));
                Enter(oForm, "Find", "b?B");
                Assert.Equal(0, Selected(oForm));

                Enter(oForm, "Find", "G*T");
                Assert.Equal(3, Selected(oForm));
                Assert.Equal("G*T", Ui.Get<string>(Ui.Program, "FindText"));

                // A failed search shows a message and keeps the earlier selection.
                Assert.Equal("No matches found in visible rows!", Ui.Message(Enter(oForm, "Find", "zzz")));
                Assert.Equal(3, Selected(oForm));
            }
        }

        [Fact]
        public void FilterShowsOnlyTheMatchingRows()
        {
            using (Form1 oForm = Ui.Open())
            {
                Ui.Load(oForm, OpenTests.Log1, OpenTests.Log2);

                Enter(oForm, "Filter", "ALICE");
                Assert.All(OpenTests.Visible(oForm), o => Assert.Equal("Alice", o.FromName));
                Assert.Equal("Showing 5 of 9", OpenTests.Status(oForm));

                Enter(oForm, "Filter", "h*l?");
                Assert.Equal(new[] { "hello all" }, OpenTests.Visible(oForm).ConvertAll(o => o.Message));
            }
        }
    }
}
