using System;
using System.Collections.Generic;
using System.Drawing;

namespace ETSnitch
{
    /// <summary>
    /// Maps colour codes ('^' plus one character) to colours and converts names to HTML or BBCode
    /// markup.
    /// </summary>
    public class ETColors
    {
        private static Dictionary<char, Color> hexa;

        public static string ToHTMLColorize(string sName)
        {
            //Detect ET Color Language
            for (int i = 0; i < sName.Length; i++)
            {
                // Only '^' followed by a mapped character is replaced. Other '^' sequences and a
                // trailing '^' stay in the text.
                if (sName[i] == '^' && i + 1 < sName.Length)
                {
                    // Codes are case-insensitive, so "^A" and "^a" give the same colour.
                    char cLetter = char.ToLowerInvariant(sName[i + 1]);
                    if (hexa.ContainsKey(cLetter))
                    {
                        // The inserted markup holds no '^', so the scan can go on from i without
                        // matching it. "^1Bob" becomes "<font color=\"#FFFFFF\"></font><font
                        // color=\"#DA0120\">Bob</font>".
                        sName = sName.Remove(i, 2);
                        sName = sName.Insert(i, "</font><font color=\"" + ColorTranslator.ToHtml(hexa[cLetter]) + "\">");
                    }
                }
            }
            // The outer white font opens the first segment and closes the last segment that was
            // inserted, so the tags balance.
            return "<font color=\"#FFFFFF\">"+sName+"</font>";
        }

        public static string ToBBColorize(string sName)
        {
            for (int i = 0; i < sName.Length; i++)
            {
                if (sName[i] == '^' && i + 1 < sName.Length)
                {
                    char cLetter = char.ToLowerInvariant(sName[i + 1]);
                    if (hexa.ContainsKey(cLetter))
                    {
                        sName = sName.Remove(i, 2);
                        // Same scheme as the HTML version. "^2Hi" becomes
                        // "[color=#FFFFFF][/color][color=#00B906]Hi[/color]".
                        sName = sName.Insert(i, "[/color][color=" + ColorTranslator.ToHtml(hexa[cLetter]) + "]");
                    }
                }
            }
            return "[color=#FFFFFF]"+sName+"[/color]";
        }

        public static Color GetCommandColor(ChatCommand oCmd)
        {
            // say, sayteam, sayfireteam, adminchat and privmsg match codes '2', '5', '3', '8' and
            // 'l'. Every other command gets white.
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
            return Color.FromArgb(255, 255, 255);
        }

        /// <summary>
        /// Unknown codes give white, which matches the white start used by the markup converters.
        /// </summary>
        public static Color GetColor(char color)
        {
            color = char.ToLowerInvariant(color);
            if (hexa.ContainsKey(color))
                return hexa[color];
            return Color.White;
        }

        /// <summary>
        /// Filled once before first use, and only read after that.
        /// </summary>
        static ETColors()
        {
            hexa = new Dictionary<char, Color>();

            hexa['0'] = ColorTranslator.FromHtml("#000000");
            hexa['1'] = ColorTranslator.FromHtml("#DA0120");
            hexa['2'] = ColorTranslator.FromHtml("#00B906");
            hexa['3'] = ColorTranslator.FromHtml("#E8FF19");
            hexa['4'] = ColorTranslator.FromHtml("#170BDB");
            hexa['5'] = ColorTranslator.FromHtml("#23C2C6");
            hexa['6'] = ColorTranslator.FromHtml("#E201DB");
            hexa['7'] = ColorTranslator.FromHtml("#FFFFFF");
            hexa['8'] = ColorTranslator.FromHtml("#CA7C27");
            hexa['9'] = ColorTranslator.FromHtml("#757575");
            hexa['a'] = ColorTranslator.FromHtml("#EB9F53");
            hexa['b'] = ColorTranslator.FromHtml("#106F59");
            hexa['c'] = ColorTranslator.FromHtml("#5A134F");
            hexa['d'] = ColorTranslator.FromHtml("#035AFF");
            hexa['e'] = ColorTranslator.FromHtml("#681EA7");
            hexa['f'] = ColorTranslator.FromHtml("#5097C1");
            hexa['g'] = ColorTranslator.FromHtml("#BEDAC4");
            hexa['h'] = ColorTranslator.FromHtml("#024D2C");
            hexa['i'] = ColorTranslator.FromHtml("#7D081B");
            hexa['j'] = ColorTranslator.FromHtml("#90243E");
            hexa['k'] = ColorTranslator.FromHtml("#743313");
            hexa['l'] = ColorTranslator.FromHtml("#A7905E");
            hexa['m'] = ColorTranslator.FromHtml("#555C26");
            hexa['n'] = ColorTranslator.FromHtml("#AEAC97");
            hexa['o'] = ColorTranslator.FromHtml("#C0BF7F");
            // 'p' to 'y' repeat the colours of '0' to '9'. 'z' and the symbol codes have colours
            // of their own.
            hexa['p'] = ColorTranslator.FromHtml("#000000");
            hexa['q'] = ColorTranslator.FromHtml("#DA0120");
            hexa['r'] = ColorTranslator.FromHtml("#00B906");
            hexa['s'] = ColorTranslator.FromHtml("#E8FF19");
            hexa['t'] = ColorTranslator.FromHtml("#170BDB");
            hexa['u'] = ColorTranslator.FromHtml("#23C2C6");
            hexa['v'] = ColorTranslator.FromHtml("#E201DB");
            hexa['w'] = ColorTranslator.FromHtml("#FFFFFF");
            hexa['x'] = ColorTranslator.FromHtml("#CA7C27");
            hexa['y'] = ColorTranslator.FromHtml("#757575");
            hexa['z'] = ColorTranslator.FromHtml("#CC8034");
            hexa['/'] = ColorTranslator.FromHtml("#DBDF70");
            hexa['*'] = ColorTranslator.FromHtml("#BBBBBB");
            hexa['-'] = ColorTranslator.FromHtml("#747228");
            hexa['+'] = ColorTranslator.FromHtml("#993400");
            hexa['?'] = ColorTranslator.FromHtml("#670504");
            hexa['@'] = ColorTranslator.FromHtml("#623307");
        }
    }
}
