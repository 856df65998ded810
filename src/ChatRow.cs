/*
 * Holds one parsed chat line: its time, command kind, map, intermission flag, sender, recipient
 * and text. The From, To and Message setters derive extra state as they store. FromName and
 * IsCommand are valid only after From and Message are set, and AdminCommand reads Message.
 */
using System;

namespace ETSnitch
{
    public class ChatRow
    {
        private string _sMessage;
        private string _sFrom;

        public TimeSpan Time;
        public ChatCommand Command;
        public string Map;
        public bool Intermission;
        private string _sTo;

        public bool IsCommand;
        public string FromName;
        /// <summary>
        /// Keeps the raw name and strips each caret plus the character after it into FromName, so
        /// "^1Bob" gives "Bob"; a lone caret at the end stays.
        /// </summary>
        public string From
        {
            get { return _sFrom; }
            set
            {
                _sFrom = value;
                FromName = _sFrom;
                for (int i = 0; i < FromName.Length; i++)
                {
                    if (FromName[i] == '^' && i + 1 < FromName.Length)
                    {
                        FromName = FromName.Remove(i, 2);
                        i--;
                        continue;
                    }
                }
            }
        }

        public string To
        {
            // Outside private messages the recipient is the command name itself.
            get
            {
                if (Command == ChatCommand.privmsg)
                    return _sTo;
                else return Command.ToString();
            }
            set { _sTo = value.Trim(); }
        }
        
        public string Message
        {
            get { return _sMessage; }
            set
            {
                _sMessage = value;
                IsCommand = _sMessage.StartsWith("!");
            }
        }

        /// <summary>
        /// Returns the first word of Message in lower case, e.g. "!Kick Bob" gives "!kick".
        /// </summary>
        public string AdminCommand
        {
            get
            {
                int nIndex = _sMessage.IndexOf(' ');
                if (nIndex < 0)
                    return _sMessage.ToLowerInvariant();
                return _sMessage.Substring(0, nIndex).ToLowerInvariant();
            }
        }

        public ChatRow()
        {
        }
    }
}
