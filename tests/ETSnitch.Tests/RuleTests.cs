/*
 * Checks the derived ChatRow properties and the ETColors markup helpers against small hand-made
 * inputs.
 */
using System.Drawing;
using Xunit;

namespace ETSnitch.Tests
{
    public class RuleTests
    {
        [Fact]
        public void ChatRowDerivesNameRecipientAndCommand()
        {
            ChatRow oRow = new ChatRow();
            oRow.From = "^1B^^7ob^";
            // FromName drops each '^' together with the character after it. ^1 and ^^ go, leaving
            // B7ob^, where the last '^' has nothing to pair with.
            Assert.Equal("B7ob^", oRow.FromName);
            Assert.Equal("^1B^^7ob^", oRow.From);

            oRow.To = " ^4Al^7ice ";
            oRow.Command = ChatCommand.privmsg;
            Assert.Equal("^4Al^7ice", oRow.To);
            oRow.Command = ChatCommand.sayteam;
            // To gives the trimmed recipient only for privmsg; other commands read back as the
            // command name.
            Assert.Equal("sayteam", oRow.To);

            oRow.Message = "!Kick Carl now";
            Assert.True(oRow.IsCommand);
            // AdminCommand is the first word in lower case; a '!' later in the message doesn't
            // count.
            Assert.Equal("!kick", oRow.AdminCommand);
            oRow.Message = "!MUTE";
            Assert.Equal("!mute", oRow.AdminCommand);
            oRow.Message = "hi !kick";
            Assert.False(oRow.IsCommand);
        }

        [Fact]
        public void ETColorsMarksUpKnownCodesOfEitherCase()
        {
            Assert.Equal(
                "<font color=\"#FFFFFF\"></font><font color=\"#DA0120\">Bob</font><font color=\"#A7905E\">x</font>",
                ETColors.ToHTMLColorize("^1Bob^Lx"));
            Assert.Equal(
                "[color=#FFFFFF][/color][color=#00B906]Hi[/color]",
                ETColors.ToBBColorize("^2Hi"));
            // An unknown code and a trailing '^' stay in the text; GetColor gives white for them.
            Assert.Equal("<font color=\"#FFFFFF\">a^!b^</font>", ETColors.ToHTMLColorize("a^!b^"));
            Assert.Equal("[color=#FFFFFF]a^![/color]", ETColors.ToBBColorize("a^!"));
            Assert.Equal(Color.White, ETColors.GetColor('!'));
            Assert.Equal(ETColors.GetColor('a'), ETColors.GetColor('A'));
            // 167, 144, 94 is #A7905E, the same colour ^L gives in the markup above.
            Assert.Equal(Color.FromArgb(167, 144, 94), ETColors.GetCommandColor(ChatCommand.privmsg));
        }
    }
}
