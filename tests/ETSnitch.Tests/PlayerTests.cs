/*
 * Checks how player data is gathered from Userinfo and ClientUserinfoChanged lines and shown on a
 * double-click. UserInfo.Update overwrites only the keys present in its text, so later lines
 * refresh some fields while earlier values stay. Players are kept in the form's _oUsers
 * dictionary, keyed by name with colour codes removed.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace ETSnitch.Tests
{
    public class PlayerTests
    {
        /// <summary>
        /// Bob connects twice as client 0. The second Userinfo changes ip and rate but has no
        /// cl_mac, and Nobody never sends a Userinfo.
        /// </summary>
        private const string Log =
            "0:05 ClientConnect: 0\n" +
            "0:05 Userinfo: \\name\\^1Bob\\ip\\127.0.0.1:27960\\cl_guid\\ABCDEF0123456789ABCDEF0123456789\\rate\\25000\\snaps\\20\\cl_mac\\00-11-22-33-44-55\n" +
            "0:10 say: ^1Bob: hello all\n" +
            "0:11 say: ^2Nobody: who am I\n" +
            "1:00:05 ClientConnect: 0\n" +
            "1:00:05 Userinfo: \\name\\^1Bob\\ip\\127.0.0.9:27960\\cl_guid\\ABCDEF0123456789ABCDEF0123456789\\rate\\30000\\snaps\\20\n" +
            "1:00:10 say: ^1Bob: second map hello\n";

        private static Form DoubleClick(Form1 oForm, int nRow)
        {
            ListView oList = Ui.Get<ListView>(oForm, "_oList");
            oList.SelectedIndices.Add(nRow);
            // The row is selected first and the handler is called directly with a left-button
            // double-click; the dialog it opens comes back closed.
            return Ui.Modal(() => Ui.Call(oForm, "ListOnDoubleClick", oList, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)));
        }

        private static string Box(Form oForm, string sName)
        {
            return Ui.Get<TextBoxBase>(oForm, sName).Text;
        }

        [Fact]
        public void DoubleClickShowsThePlayerInfoOfTheSender()
        {
            using (Form1 oForm = Ui.Open())
            {
                Ui.Load(oForm, Log);

                UserData oData = (UserData)DoubleClick(oForm, 2);
                Assert.Equal("Bob", Box(oData, "_oName"));
                Assert.Equal("Bob", Box(oData, "_oAka"));
                RichTextBox oAka = Ui.Get<RichTextBox>(oData, "_oAka");
                oAka.Select(0, 1);
                // ^1 colours the first letter of the alias with the same #DA0120 that ETColors
                // gives for code 1.
                Assert.Equal(ColorTranslator.FromHtml("#DA0120").ToArgb(), oAka.SelectionColor.ToArgb());
                Assert.Equal("ABCDEF0123456789ABCDEF0123456789", Box(oData, "_oGuid"));
                // ip and rate come from the later Userinfo, while cl_mac survives from the first.
                Assert.Equal("127.0.0.9:27960", Box(oData, "_oIP"));
                Assert.Equal("00-11-22-33-44-55", Box(oData, "_oMAC"));
                Assert.Equal("20", Box(oData, "_oSnaps"));
                Assert.Equal("30000", Box(oData, "_oRate"));

                // A sender with no Userinfo gets a message box instead of a dialog.
                Assert.Equal("Player data not found!", Ui.Message(DoubleClick(oForm, 1)));
            }
        }

        [Fact]
        public void UpdateInGuidModeTakesThePrefixUnlessCl_guidFollows()
        {
            // In guid mode the constructor takes the leading guid, then reads backslash-separated
            // key/value pairs. Here n sets Name, and ClearName drops the colour codes.
            UserInfo oInfo = new UserInfo(3, true, "0123456789ABCDEF0123456789ABCDEF \\n\\^1B^7ob\\rate\\100");
            Assert.Equal("0123456789ABCDEF0123456789ABCDEF", oInfo.Guid);
            Assert.Equal("^1B^7ob", oInfo.Name);
            Assert.Equal("Bob", oInfo.ClearName);
            Assert.Equal("100", oInfo.Rate);

            oInfo.Update("FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF", true);
            // A bare prefix handed to Update leaves the stored guid unchanged.
            Assert.Equal("0123456789ABCDEF0123456789ABCDEF", oInfo.Guid);

            oInfo.Update("FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF\\cl_guid\\AAAA\\name\\^2Al\\unknown\\x", true);
            // A cl_guid pair does replace it, and the unknown key is passed over.
            Assert.Equal("AAAA", oInfo.Guid);
            Assert.Equal("Al", oInfo.ClearName);

            oInfo.Update("\\ip\\1.2.3.4:5\\snaps\\40", false);
            Assert.Equal("1.2.3.4:5", oInfo.IP);
            Assert.Equal("40", oInfo.Snaps);
            Assert.Equal("AAAA", oInfo.Guid);

            // An empty value keeps the pairs after it; a last key with no value is skipped.
            oInfo.Update("\\snaps\\\\ip\\9.9.9.9:1\\rate", false);
            Assert.Equal("", oInfo.Snaps);
            Assert.Equal("9.9.9.9:1", oInfo.IP);
            Assert.Equal("100", oInfo.Rate);
        }

        [Fact]
        public void ClientUserinfoChangedKeysPlayersByCleanedName()
        {
            using (Form1 oForm = Ui.Open())
            {
                // Lines with the same cleaned name (^1Bob and ^4B^7ob) merge into one entry, and
                // the x line adds no Eve. The GUID form records Carl's id and guid, while Bob's
                // entry keeps ID -1.
                Ui.Load(oForm,
                    "0:01 ClientUserinfoChanged: 2 n\\^1Bob\\t\\1\n" +
                    "0:02 ClientUserinfoChanged: 2 n\\^4B^7ob\\rate\\5000\n" +
                    "0:03 ClientUserinfoChanged: x n\\Eve\n" +
                    "0:04 ClientUserinfoChangedGUID: 4 0123456789ABCDEF0123456789ABCDEF n\\Carl\n" +
                    "0:05 ClientConnect: 2\n");

                Dictionary<string, UserInfo> oUsers = Ui.Get<Dictionary<string, UserInfo>>(oForm, "_oUsers");
                Assert.Equal(new[] { "Bob", "Carl" }, new List<string>(oUsers.Keys).ToArray());
                Assert.Equal("^4B^7ob", oUsers["Bob"].Name);
                Assert.Equal("5000", oUsers["Bob"].Rate);
                Assert.Equal(-1, oUsers["Bob"].ID);
                Assert.Equal(4, oUsers["Carl"].ID);
                Assert.Equal("0123456789ABCDEF0123456789ABCDEF", oUsers["Carl"].Guid);
            }
        }
    }
}
