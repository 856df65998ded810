/*
 * Turns colour-coded player text, where a caret and one character pick a colour, into HTML font
 * tags or BB-code colour tags, and supplies colours for single codes and chat commands. A static
 * table built once in the static constructor maps each lowercase code character to a colour. Every
 * method lower-cases a code before looking it up there, so "^A" and "^a" match. The two colorize
 * methods leave codes that are not in the table in the text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ETSnitch
{
    public class ETColors
    {
        /// <summary>
        /// Maps code character to colour; keys are lowercase, and 'p' to 'y' repeat the colours of
        /// '0' to '9'.
        /// </summary>
        private static Dictionary<char, Color> _oColors;

        /// <summary>
        /// Each known code is replaced in place by a closing tag and an opening tag in its colour,
        /// and the whole string is wrapped in a white span, so text before the first code is white
        /// and every tag is balanced: "^1Red" becomes a white span with an empty first part and
        /// then a span in code 1's colour around "Red". Scanning resumes at the inserted tag, which
        /// holds no caret, so it is never reprocessed.
        /// </summary>
        public static string ToHTMLColorize(string sName)
        {
            //Detect ET Color Language
            for (int i = 0; i < sName.Length; i++)
            {
                if (sName[i] == '^' && i + 1 < sName.Length)
                {
                    char cLetter = char.ToLowerInvariant(sName[i + 1]);
                    if (_oColors.ContainsKey(cLetter))
                    {
                        sName = sName.Remove(i, 2);
                        sName = sName.Insert(i, "</font><font color=\"" + ColorTranslator.ToHtml(_oColors[cLetter]) + "\">");
                    }
                }
            }
            return "<font color=\"#FFFFFF\">"+sName+"</font>";
        }

        /// <summary>
        /// Same walk as ToHTMLColorize, emitting BB-code color tags instead of font tags.
        /// </summary>
        public static string ToBBColorize(string sName)
        {
            for (int i = 0; i < sName.Length; i++)
            {
                if (sName[i] == '^' && i + 1 < sName.Length)
                {
                    char cLetter = char.ToLowerInvariant(sName[i + 1]);
                    if (_oColors.ContainsKey(cLetter))
                    {
                        sName = sName.Remove(i, 2);
                        sName = sName.Insert(i, "[/color][color=" + ColorTranslator.ToHtml(_oColors[cLetter]) + "]");
                    }
                }
            }
            return "[color=#FFFFFF]"+sName+"[/color]";
        }

        public static Color GetCommandColor(ChatCommand oCmd)
        {
            // Each command colour equals a palette entry: say '2', sayteam '5', sayfireteam '3',
            // adminchat '8', privmsg 'l'.
            switch (oCmd)
            {
                case ChatCommand.say:
                    return Color.FromArgb(0, 185, 6);
                case ChatCommand.sayteam:
                    return Color.FromArgb(35, 194, 198);
                case ChatCommand.sayfireteam:
                    return Color.FromArgb(232, 255, 25);
                case ChatCommand.adminchat:
                    return Color.FromArgb(202, 124, 39);
                case ChatCommand.privmsg:
                    return Color.FromArgb(167, 144, 94);
            }
            // Any other command is shown in white.
            return Color.FromArgb(255, 255, 255);
        }

        /// <summary>
        /// Case-insensitive lookup with white as the fallback for unknown codes.
        /// </summary>
        public static Color GetColor(char color)
        {
            color = char.ToLowerInvariant(color);
            if (_oColors.ContainsKey(color))
                return _oColors[color];
            return Color.White;
        }

        /// <summary>
        /// Runs before the first use of any member, so the table is filled whenever the methods
        /// read it.
        /// </summary>
        static ETColors()
        {
            _oColors = new Dictionary<char, Color>();

            _oColors['0'] = ColorTranslator.FromHtml("#000000");
            _oColors['1'] = ColorTranslator.FromHtml("#DA0120");
            _oColors['2'] = ColorTranslator.FromHtml("#00B906");
            _oColors['3'] = ColorTranslator.FromHtml("#E8FF19");
            _oColors['4'] = ColorTranslator.FromHtml("#170BDB");
            _oColors['5'] = ColorTranslator.FromHtml("#23C2C6");
            _oColors['6'] = ColorTranslator.FromHtml("#E201DB");
            _oColors['7'] = ColorTranslator.FromHtml("#FFFFFF");
            _oColors['8'] = ColorTranslator.FromHtml("#CA7C27");
            _oColors['9'] = ColorTranslator.FromHtml("#757575");
            _oColors['a'] = ColorTranslator.FromHtml("#EB9F53");
            _oColors['b'] = ColorTranslator.FromHtml("#106F59");
            _oColors['c'] = ColorTranslator.FromHtml("#5A134F");
            _oColors['d'] = ColorTranslator.FromHtml("#035AFF");
            _oColors['e'] = ColorTranslator.FromHtml("#681EA7");
            _oColors['f'] = ColorTranslator.FromHtml("#5097C1");
            _oColors['g'] = ColorTranslator.FromHtml("#BEDAC4");
            _oColors['h'] = ColorTranslator.FromHtml("#024D2C");
            _oColors['i'] = ColorTranslator.FromHtml("#7D081B");
            _oColors['j'] = ColorTranslator.FromHtml("#90243E");
            _oColors['k'] = ColorTranslator.FromHtml("#743313");
            _oColors['l'] = ColorTranslator.FromHtml("#A7905E");
            _oColors['m'] = ColorTranslator.FromHtml("#555C26");
            _oColors['n'] = ColorTranslator.FromHtml("#AEAC97");
            _oColors['o'] = ColorTranslator.FromHtml("#C0BF7F");
            _oColors['p'] = ColorTranslator.FromHtml("#000000");
            _oColors['q'] = ColorTranslator.FromHtml("#DA0120");
            _oColors['r'] = ColorTranslator.FromHtml("#00B906");
            _oColors['s'] = ColorTranslator.FromHtml("#E8FF19");
            _oColors['t'] = ColorTranslator.FromHtml("#170BDB");
            _oColors['u'] = ColorTranslator.FromHtml("#23C2C6");
            _oColors['v'] = ColorTranslator.FromHtml("#E201DB");
            _oColors['w'] = ColorTranslator.FromHtml("#FFFFFF");
            _oColors['x'] = ColorTranslator.FromHtml("#CA7C27");
            _oColors['y'] = ColorTranslator.FromHtml("#757575");
            _oColors['z'] = ColorTranslator.FromHtml("#CC8034");
            _oColors['/'] = ColorTranslator.FromHtml("#DBDF70");
            _oColors['*'] = ColorTranslator.FromHtml("#BBBBBB");
            _oColors['-'] = ColorTranslator.FromHtml("#747228");
            _oColors['+'] = ColorTranslator.FromHtml("#993400");
            _oColors['?'] = ColorTranslator.FromHtml("#670504");
            _oColors['@'] = ColorTranslator.FromHtml("#623307");
        }
    }
}
