/*
 * Loads game server log files on a worker thread, turns their chat lines into ChatRow records and
 * their player lines into UserInfo entries, and shows the rows in a virtual ListView that can be
 * filtered, sorted, searched, summarized and saved. _LoadFile picks the files and starts
 * _ParseFile. _ParseFile fills _oLog and _oUsers under locks, sends progress and status updates to
 * the UI thread, and queues LoadChat after each file. LoadChat rebuilds _oVisibleLog from _oLog
 * using the View menu state and the filter box, and the list reads rows from it by index through
 * RetrieveVirtualItem. SortColumn reorders _oVisibleLog in place, the save methods write it in its
 * current order, and the reports count over all of _oLog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Runtime;

namespace ETSnitch
{
    public class Form1 : Form
    {
        #region Public classes
        /// <summary>
        /// Pairs a parsed row with the list item built for it. Each row's ListViewItem is then
        /// created once, on first display, and reused on later redraws until LoadChat replaces the
        /// ChatItem objects.
        /// </summary>
        public class ChatItem
        {
            public ChatRow ChatRow;
            /// <summary>
            /// Stays null until RetrieveVirtualItem or CacheVirtualItems builds it from ChatRow.
            /// </summary>
            public ListViewItem ListViewItem;

            public ChatItem(ChatRow oRow)
            {
                ChatRow = oRow;
            }
        }
        #endregion

        #region Private objects
        /// <summary>
        /// Every chat row parsed from the loaded files, in file order. The worker thread adds to it
        /// under a lock on this list, and LoadChat and both reports read it under the same lock.
        /// </summary>
        private List<ChatRow> _oLog = new List<ChatRow>();
        /// <summary>
        /// Player records keyed by UserInfo.ClearName. A key seen again updates the existing entry
        /// instead of adding a second one, and double-clicking a row looks its FromName up here.
        /// </summary>
        private Dictionary<string, UserInfo> _oUsers = new Dictionary<string, UserInfo>();
        #endregion

        /// <summary>
        /// Rows that passed the current view settings, in display order. Index i here is row i of
        /// the virtual list, so any change to this list must be followed by a new VirtualListSize.
        /// </summary>
        private List<ChatItem> _oVisibleLog = new List<ChatItem>();
        
        /// <summary>
        /// Column last sorted by SortColumn, starting at 0 (Time). Clicking that column again flips
        /// _bAscending, and clicking another column resets it to true.
        /// </summary>
        private int _nColumn = 0;
        private bool _bAscending = true;

        #region Form construction
        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Virtual mode needs RetrieveVirtualItem wired before the list asks for rows. Index 0 of
        /// the combo box is "Find", so Enter in the filter box searches by default.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            _oList.RetrieveVirtualItem += RetrieveVirtualItem;
            _oList.CacheVirtualItems += CacheVirtualItems;

            _oList.BackgroundImageTiled = true;

            _oFilterType.SelectedIndex = 0;

            // Uses the same check as the click handler: a help.htm in the current directory is
            // opened when present, and a web page otherwise.
            if (File.Exists("help.htm"))
            {
                onlineHelpToolStripMenuItem.Text = "Help";
            }
            else
            {
                onlineHelpToolStripMenuItem.Text = "Online Help";
            }
        }
        #endregion

        #region File open/save methods
        /// <summary>
        /// The extension of the chosen name picks the format, compared in lower case. .csv, .htm
        /// and .bb get their own writers, and any other extension, such as the dialog's default
        /// .log, gets the colon separated text. Only the rows in _oVisibleLog are written, in their
        /// current sort order.
        /// </summary>
        private void _SaveFile()
        {
            if (_oSaveFile.ShowDialog() == DialogResult.OK)
            {
                string sFilePath = _oSaveFile.FileName;
                // FileMode.Create truncates an existing file. FileShare.None keeps others from
                // opening it until it is closed.
                FileStream oFile = 
                    File.Open(sFilePath, FileMode.Create, FileAccess.Write, FileShare.None);
                if (Path.GetExtension(sFilePath).ToLowerInvariant() == ".csv")
                {
                    _SaveCSV(oFile);
                }

                else if (Path.GetExtension(sFilePath).ToLowerInvariant() == ".htm")
                {
                    _SaveHTM(oFile);
                }
                else if (Path.GetExtension(sFilePath).ToLowerInvariant() == ".bb")
                {
                    _SaveBB(oFile);
                }
                else
                {
                    _SaveTXT(oFile);
                }

                oFile.Close();
            }
        }

        /// <summary>
        /// Writes one line per visible row with time, command, sender name, recipient and message
        /// joined by semicolons. For example, a say row to everyone at 00:12:34 starts
        /// "00:12:34;say;" and its recipient field is "All". Encoding.ASCII writes any non-ASCII
        /// character as '?'.
        /// </summary>
        private void _SaveCSV(FileStream oFile)
        {
            StreamWriter oWriter = new StreamWriter(oFile, Encoding.ASCII);

            for (int i = 0; i < _oVisibleLog.Count; i++)
            {
                ChatRow oChatRow = _oVisibleLog[i].ChatRow;
                oWriter.WriteLine(
                    "{0};{1};{2};{3};{4}",
                    oChatRow.Time,
                    oChatRow.Command,
                    oChatRow.FromName,
                    oChatRow.To,
                    oChatRow.Message);
            }
            // Closing the writer flushes its buffer into oFile. Without this the last rows could
            // stay unwritten.
            oWriter.Close();
        }
        /// <summary>
        /// Writes the same five fields as _SaveCSV, joined by colons instead of semicolons.
        /// </summary>
        private void _SaveTXT(FileStream oFile)
        {
            StreamWriter oWriter = new StreamWriter(oFile, Encoding.ASCII);

            for (int i = 0; i < _oVisibleLog.Count; i++)
            {
                ChatRow oChatRow = _oVisibleLog[i].ChatRow;
                oWriter.WriteLine(
                    "{0}:{1}:{2}:{3}:{4}",
                    oChatRow.Time, 
                    oChatRow.Command, 
                    oChatRow.FromName,
                    oChatRow.To,
                    oChatRow.Message);
            }
            oWriter.Close();
        }

        /// <summary>
        /// Builds each BBCode line from four parts: the time in a black color tag, the raw From
        /// passed through ETColors.ToBBColorize, "-&gt;recipient" for private messages only, and
        /// then ":" with the message. The message color is the same ETColors.GetCommandColor value
        /// the list uses for the message column.
        /// </summary>
        private void _SaveBB(FileStream oFile)
        {
            StreamWriter oWriter = new StreamWriter(oFile, Encoding.ASCII);

            for (int i = 0; i < _oVisibleLog.Count; i++)
            {
                ChatRow oChatRow = _oVisibleLog[i].ChatRow;
                oWriter.WriteLine(
                    "{0}{1}{2}:{3}",
                    "[color=#000000]" + oChatRow.Time.ToString() + "[/color]",
                    ETColors.ToBBColorize(oChatRow.From),
                     oChatRow.Command == ChatCommand.privmsg ? "->" + oChatRow.To : "",
                    "[color=" +
                        ColorTranslator.ToHtml(ETColors.GetCommandColor(oChatRow.Command)) +
                        "]" +
                        oChatRow.Message +
                        "[/color]"
                    );
            }
            oWriter.Close();
        }
        /// <summary>
        /// Writes a small page with a grey background and bold text, one row per line ending in
        /// &lt;br&gt;. Sender, recipient and message are HTML-encoded before they are wrapped in
        /// markup, so a &lt; typed in chat does not become a tag. The encoded sender is then passed
        /// to ETColors.ToHTMLColorize.
        /// </summary>
        private void _SaveHTM(FileStream oFile)
        {
            StreamWriter oWriter = new StreamWriter(oFile, Encoding.ASCII);
            oWriter.WriteLine("<html>");
            oWriter.WriteLine("<head>");
            oWriter.WriteLine("<title>ET log</title>");
            oWriter.WriteLine("<basefont size=\"3\" color=\"#FFFFFF\" face=\"arial\" >");
            oWriter.WriteLine("</head>");
            oWriter.WriteLine("<body bgcolor=\"#CCCCCC\"><b>");

            for (int i = 0; i < _oVisibleLog.Count; i++)
            {
                ChatRow oChatRow = _oVisibleLog[i].ChatRow;
                oWriter.WriteLine(
                    "{0} {1}{2}:{3}<br>",
                    oChatRow.Time.ToString(),
                    ETColors.ToHTMLColorize(WebUtility.HtmlEncode(oChatRow.From)),
                    oChatRow.Command == ChatCommand.privmsg ? "->" + WebUtility.HtmlEncode(oChatRow.To) : "",
                    "<font color=\"" +
                        ColorTranslator.ToHtml(ETColors.GetCommandColor(oChatRow.Command)) +
                        "\">" +
                        WebUtility.HtmlEncode(oChatRow.Message) +
                        "</font>");
            }
            oWriter.WriteLine("</b></body>");
            oWriter.WriteLine("</html>");
            oWriter.Close();
        }

        /// <summary>
        /// New collections are created before the thread runs, so a new load discards earlier rows
        /// and players instead of appending to them. Multiselect on the open dialog lets FileNames
        /// hold several files, which _ParseFile reads one after the other.
        /// </summary>
        private void _LoadFile()
        {
            if (_oOpenFile.ShowDialog() == DialogResult.OK)
            {
                _oLog = new List<ChatRow>();
                _oUsers = new Dictionary<string, UserInfo>();

                // Parsing runs off the UI thread so the window keeps responding. The thread gets
                // the file name array as its single object parameter.
                Thread oThread = new Thread(new ParameterizedThreadStart(_ParseFile));
                oThread.Start(_oOpenFile.FileNames);
            }
        }

        /// <summary>
        /// Runs on the worker thread. For each file it reads the lines, keeps the most recent ones
        /// in Program.Log, parses a leading time stamp and takes the word before the first ": " as
        /// the line type. Player lines update _oUsers, and InitGame and Exit lines set the map name
        /// and intermission flag that are copied onto later rows. Chat lines become ChatRow entries
        /// in _oLog. UI controls are reached through Invoke or BeginInvoke, except for the format
        /// error message box.
        /// </summary>
        private void _ParseFile(object oParam)
        {
            string[] aFiles = oParam as string[];
            foreach (string sFilePath in aFiles)
            {
                // BeginInvoke queues the status text and the progress maximum on the UI thread
                // without waiting for them.
                BeginInvoke(new MethodInvoker(() =>
                                                  {
                                                      _oStatus.Text =
                                                          "Parsing file : " +
                                                          Path.GetFileName(sFilePath);

                                                      // The maximum is the file length in bytes, while the
                                                      // progress value counts characters without line
                                                      // breaks. The bar therefore stays a little short
                                                      // until SetProgress(-1) fills it at the end of the
                                                      // file, unless the file grows while it is read.
                                                      _oProgress.Maximum =
                                                          (int) new FileInfo(sFilePath).Length;
                                                  }));

                // FileShare.ReadWrite lets the file be opened while another process still has it
                // open for writing.
                FileStream oFile =
                    File.Open(sFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                // Each colon-separated part of the time stamp must be one or more digits and
                // nothing else.
                Regex oRegex = new Regex("^\\d+$");
                StreamReader oReader = new StreamReader(oFile, Encoding.ASCII);

                // The map name and intermission flag start over for every file. Rows before the
                // first InitGame line of a file get "Unknown map name".
                string sMapName = "Unknown map name";
                bool bIntermission = false;

                MethodInvoker oUpdateProgress = null;
                int nBytesRead = 0;
                // Holds the client number from the latest ClientConnect line. Userinfo lines carry
                // no number of their own, so they are filed under this one.
                int nClientID = 0;

                while (!oReader.EndOfStream)
                {
                    string sLine = oReader.ReadLine();

                    // Program.Log holds at most six recent lines: once it has six, one line is
                    // dequeued before the next is enqueued.
                    if (Program.Log.Count > 5)
                    {
                        Program.Log.Dequeue();
                    }

                    Program.Log.Enqueue(sLine);

                    // Counts characters without line breaks and is used only for the progress bar.
                    nBytesRead += sLine.Length;

                    // A line must start with its time stamp followed by a space. A line with no
                    // space is skipped, and so is one whose first word has fewer than two or more
                    // than three colon parts.
                    int nFind = sLine.IndexOf(' ');
                    if (nFind < 0)
                    {
                        continue;
                    }

                    string sTime = sLine.Substring(0, nFind);
                    string[] aTime = sTime.Split(new[] {':'});
                    if (aTime.Length < 2 || aTime.Length > 3)
                    {
                        continue;
                    }

                    // A first word with the right number of colon parts but a non-digit part, such
                    // as "12:3a", is taken as a sign that the file is not a server log. The file
                    // is closed, all rows collected so far are cleared and the method returns.
                    // Later files in the selection are then not read, and LoadChat is not queued.
                    foreach (string sTimeTest in aTime)
                    {
                        if (!oRegex.IsMatch(sTimeTest))
                        {
                            oFile.Close();
                            lock (_oLog)
                            {
                                _oLog.Clear();
                            }
                            MessageBox.Show(
                                "Invalid file format.\r\nPlease make sure it is a ET server log file");
                            return;
                        }
                    }
                    // Two parts are minutes and seconds, and three are hours, minutes and seconds.
                    // "12:34" gives 00:12:34 and "1:02:03" gives 01:02:03.
                    TimeSpan oTime;
                    if (aTime.Length == 2)
                    {
                        oTime = new TimeSpan(0, Convert.ToInt32(aTime[0]), Convert.ToInt32(aTime[1]));
                    }
                    else if (aTime.Length == 3)
                    {
                        oTime = new TimeSpan(
                            Convert.ToInt32(aTime[0]), Convert.ToInt32(aTime[1]),
                            Convert.ToInt32(aTime[2]));
                    }
                    else
                    {
                        continue;
                    }

                    // The line type runs from after the time stamp's space to the first ": ". For
                    // "12:34 say: Player: hi there", nFind is 5 and nPos is 9, so sChat is the 3
                    // characters from index 6, "say".
                    int nPos = sLine.IndexOf(": ", nFind + 1);

                    if (nPos < 0)
                    {
                        continue;
                    }

                    string sChat = sLine.Substring(nFind + 1, nPos - (nFind + 1));
                    // Chat types and the InitGame, Exit and Userinfo lines go on to the code
                    // below. Of all other types only the three client lines are handled here, and
                    // anything else is skipped.
                    if (sChat != "say" && sChat != "sayteam" && sChat != "sayfireteam" &&
                        sChat != "saybuddy" && sChat != "adminchat" && sChat != "privmsg" &&
                        sChat != "saypriv" && sChat != "InitGame" && sChat != "Exit" &&
                        sChat != "Userinfo" && sChat != "pm")
                    {
                        if (sChat != "ClientConnect" && sChat != "ClientUserinfoChanged" &&
                            sChat != "ClientUserinfoChangedGUID")
                        {
                            continue;
                        }
                        // The line holds the type, then the client number, then the info text,
                        // split at the first space after ": ". A client number that does not parse
                        // skips the line.
                        if (sChat == "ClientUserinfoChanged")
                        {
                            int nLine = sLine.IndexOf(" ", nPos + 2);
                            if (nLine < 0)
                            {
                                continue;
                            }

                            string sClientID = sLine.Substring(nPos + 2, nLine - (nPos + 2));
                            int nCID = 0;
                            try
                            {
                                nCID = Convert.ToInt32(sClientID);
                            }
                            catch
                            {
                                continue;
                            }

                            // The new UserInfo is built first only to get its ClearName as the
                            // lookup key. When that key is already known, the existing entry is
                            // updated from the same info text and the new object is dropped.
                            UserInfo oInfo = new UserInfo(nCID, false, sLine.Substring(nLine + 1));

                            UserInfo oActual = null;
                            if (_oUsers.ContainsKey(oInfo.ClearName))
                            {
                                oActual = _oUsers[oInfo.ClearName];
                            }

                            if (oActual != null)
                            {
                                oActual.Update(sLine.Substring(nLine + 1), false);
                            }
                            else
                            {
                                // The add is locked so that ListOnDoubleClick on the UI thread
                                // does not read the dictionary while it changes.
                                lock (_oUsers)
                                {
                                    _oUsers.Add(oInfo.ClearName, oInfo);
                                }
                            }
                            continue;
                        }

                        // Handled like ClientUserinfoChanged, except that true is passed to the
                        // UserInfo constructor and to Update instead of false.
                        if (sChat == "ClientUserinfoChangedGUID")
                        {
                            int nLine = sLine.IndexOf(" ", nPos + 2);
                            if (nLine < 0)
                            {
                                continue;
                            }

                            string sClientID = sLine.Substring(nPos + 2, nLine - (nPos + 2));
                            int nCID = 0;
                            try
                            {
                                nCID = Convert.ToInt32(sClientID);
                            }
                            catch
                            {
                                continue;
                            }

                            UserInfo oInfo = new UserInfo(nCID, true, sLine.Substring(nLine + 1));

                            UserInfo oActual = null;
                            if (_oUsers.ContainsKey(oInfo.ClearName))
                            {
                                oActual = _oUsers[oInfo.ClearName];
                            }

                            if (oActual != null)
                            {
                                oActual.Update(sLine.Substring(nLine + 1), true);
                            }
                            else
                            {
                                lock (_oUsers)
                                {
                                    _oUsers.Add(oInfo.ClearName, oInfo);
                                }
                            }
                            continue;
                        }

                        // Remembers the client number for the next Userinfo line, or 0 when it
                        // does not parse. Every known player holding that number gets ID -1, so a
                        // number given to a new connection no longer matches the earlier player.
                        if (sChat == "ClientConnect")
                        {
                            string sClientID = sLine.Substring(nPos + 2);
                            sClientID = sClientID.Trim();
                            try
                            {
                                nClientID = Convert.ToInt32(sClientID);
                            }
                            catch
                            {
                                nClientID = 0;
                            }
                            foreach (UserInfo oUserInfo in _oUsers.Values)
                            {
                                if (oUserInfo.ID == nClientID)
                                {
                                    oUserInfo.ID = -1;
                                }
                            }
                            continue;
                        }
                    }
                    // The map name sits between "\mapname\" and the next backslash. The marker is
                    // 9 characters long, hence the +9, so for "...\mapname\mymap\..." the rows
                    // after it get "mymap". A new game also ends intermission.
                    if (sChat == "InitGame")
                    {
                        int nMapPos = sLine.IndexOf("\\mapname\\", nPos + 2);
                        if (nMapPos < 0)
                        {
                            continue;
                        }
                        int nMapPos2 = sLine.IndexOf("\\", nMapPos + 9);
                        if (nMapPos2 < 0)
                        {
                            continue;
                        }
                        sMapName = sLine.Substring(nMapPos + 9, nMapPos2 - (nMapPos + 9));
                        bIntermission = false;
                        continue;
                    }
                    // Rows between Exit and the next InitGame are marked as intermission chat.
                    if (sChat == "Exit")
                    {
                        bIntermission = true;
                        continue;
                    }
                    // This player info has no client number of its own, so it is filed under the
                    // number from the last ClientConnect line. It is merged into _oUsers by
                    // ClearName like the other player lines.
                    if (sChat == "Userinfo")
                    {
                        string sInfo = sLine.Substring(nPos + 2);
                        UserInfo oInfo = new UserInfo(nClientID, false, sInfo);

                        UserInfo oActual = null;
                        if (_oUsers.ContainsKey(oInfo.ClearName))
                        {
                            oActual = _oUsers[oInfo.ClearName];
                        }

                        if (oActual != null)
                        {
                            oActual.Update(sInfo, false);
                        }
                        else
                        {
                            lock (_oUsers)
                            {
                                _oUsers.Add(oInfo.ClearName, oInfo);
                            }
                        }

                        continue;
                    }
                    
                    string sFrom = "Unknown";
                    string sTo = "All";
                    string sMessage = "";

                    // The sender runs from after the type's ": " to the next ": ", and the message
                    // is the rest. For "12:34 say: Player: hi there", nPos2 is 17, sFrom is
                    // "Player" and sMessage is " hi there", trimmed later to "hi there". saybuddy
                    // rows are stored as sayfireteam.
                    if (sChat == "sayteam" || sChat == "saybuddy" || sChat == "sayfireteam" ||
                        sChat == "say" || sChat == "adminchat")
                    {
                        if (sChat == "saybuddy")
                        {
                            sChat = "sayfireteam";
                        }
                        int nPos2 = sLine.IndexOf(": ", nPos + 2);
                        if (nPos2 < 0)
                        {
                            continue;
                        }

                        sFrom = sLine.Substring(nPos + 2, nPos2 - (nPos + 2));
                        sMessage = sLine.Substring(nPos2 + 1);
                    }
                    else if (sChat == "privmsg" || sChat == "saypriv")
                    {
                        // privmsg and saypriv lines carry sender, recipient and message separated
                        // by ": ". For example, "1:02:03 privmsg: PlayerA: PlayerB: see you" gives
                        // sender PlayerA, recipient PlayerB and message "see you". Both types are
                        // stored as privmsg.
                        sChat = "privmsg";
                        int nPos2 = sLine.IndexOf(": ", nPos + 2);
                        if (nPos2 < 0)
                        {
                            continue;
                        }
                        sFrom = sLine.Substring(nPos + 2, nPos2 - (nPos + 2));

                        int nPos3 = sLine.IndexOf(": ", nPos2 + 2);
                        if (nPos3 < 0)
                        {
                            continue;
                        }
                        sTo = sLine.Substring(nPos2 + 2, nPos3 - (nPos2 + 2));
                        sMessage = sLine.Substring(nPos3 + 2);
                    }
                    else if (sChat == "pm")
                    {
                        // pm lines give sender and recipient in one field, split at " -> ". "5:00
                        // pm: PlayerA -> PlayerB: hi" gives sender PlayerA and recipient PlayerB.
                        // Without the arrow the whole field is the sender, and the recipient stays
                        // "All".
                        sChat = "privmsg";
                        int nPos2 = sLine.IndexOf(": ", nPos + 2);
                        if (nPos2 < 0)
                        {
                            continue;
                        }
                        sFrom = sLine.Substring(nPos + 2, nPos2 - (nPos + 2));
                        int nIndex2 = sFrom.IndexOf(" -> ");
                        if (nIndex2 >= 0)
                        {
                            sTo = sFrom.Substring(nIndex2 + 4);
                            sFrom = sFrom.Substring(0, nIndex2);
                        }
                        sMessage = sLine.Substring(nPos2 + 2);
                    }
                    else
                    {
                        continue;
                    }
                    
                    // By this point sChat is say, sayteam, sayfireteam, adminchat or privmsg, and
                    // it is parsed into ChatCommand ignoring case. Sender and message are trimmed,
                    // while the recipient is kept as found.
                    ChatRow oChatRow = new ChatRow();
                    oChatRow.Time = oTime;
                    oChatRow.Command = (ChatCommand) Enum.Parse(typeof (ChatCommand), sChat, true);
                    oChatRow.Map = sMapName;
                    oChatRow.Intermission = bIntermission;
                    oChatRow.From = sFrom.Trim();
                    oChatRow.To = sTo;
                    oChatRow.Message = sMessage.Trim();

                    // Uses the same lock that LoadChat and both reports hold while they read the
                    // list.
                    lock (_oLog)
                    {
                        _oLog.Add(oChatRow);
                    }

                    // One delegate is built and reused. It reads nBytesRead when it runs, not when
                    // it was created. Invoke waits for the UI thread after every stored row, so
                    // the progress bar keeps pace with parsing.
                    if (oUpdateProgress == null)
                    {
                        oUpdateProgress = delegate
                        {
                            SetProgress(nBytesRead);
                        };
                    }
                    Invoke(oUpdateProgress);
                }

                // After each file the bar is filled and LoadChat is queued, so with several files
                // the list refreshes once per file. Both calls are queued behind the earlier
                // progress updates and run in that order.
                oFile.Close();

                MethodInvoker oEndProgress = delegate
                {
                    SetProgress(-1);
                };
                BeginInvoke(oEndProgress);

                MethodInvoker oLoadNext = delegate
                {
                    LoadChat();
                };

                BeginInvoke(oLoadNext);
            }
        }

        /// <summary>
        /// Rebuilds _oVisibleLog from _oLog on the UI thread. A row is shown when its channel is
        /// checked in the View menu and it passes the admin command and intermission choices. When
        /// the filter box has text, the wildcard pattern must also match the row's message or its
        /// FromName. Rows keep their _oLog order, so any earlier column sort is dropped, and the
        /// status bar reports the shown and total counts.
        /// </summary>
        private void LoadChat()
        {
            string sFilterDisplay = _oFilter.Text.Trim();
            bool bUseFilter = string.IsNullOrEmpty(sFilterDisplay) == false;

            Regex oFilter = null;
            try
            {
                // The text is escaped so that only * and ? act as wildcards: "ki*er" becomes
                // "ki(.*?)er" and "a?c" becomes "a(.)c". The pattern has no anchors, so it may
                // match anywhere in the text, and case is ignored.
                sFilterDisplay = Regex.Escape(sFilterDisplay)
                                     .Replace("\\*", "(.*?)")
                                     .Replace("\\?", "(.)")
                    ;

                oFilter = new Regex(sFilterDisplay, RegexOptions.IgnoreCase | RegexOptions.Compiled);
            }
            catch
            {
                MessageBox.Show("Invalid regular expression filter!");
                return;
            }

            // Menu states are read once, before the loop. Each radio group's submenu has one
            // checked item. When neither of a group's two flags is set, as with "Show commands &&
            // chat" or the mixed intermission item, that group's test is skipped.
            bool bViewMain = _oViewMain.Checked;
            bool bViewTeam = _oViewTeam.Checked;
            bool bViewFire = _oViewFireTeam.Checked;
            bool bViewAdmin = _oViewAdmin.Checked;
            bool bViewPrivate = _oViewPrivate.Checked;
            bool bViewCommandsHide = _oViewCommandsHide.Checked;
            bool bViewCommandsOnly = _oViewCommandsOnly.Checked;
            bool bIntermissionHide = _oViewIntermissionHide.Checked;
            bool bIntermissionOnly = _oViewIntermissionOnly.Checked;

            // _ClearView puts the column headers back. _oVisibleLog is rebuilt next with new
            // ChatItem objects whose list items are built lazily again.
            _ClearView();

            _oVisibleLog.Clear();

            // The worker thread adds rows while a load runs, so it waits until they are read.
            lock (_oLog)
            {
                for (int i = 0; i < _oLog.Count; i++)
                {
                    ChatRow oChatRow = _oLog[i];

                    bool bDisplay = false;

                    // A row is shown only when its own channel is checked. The first branch that
                    // matches its command decides.
                    if (bViewMain && oChatRow.Command == ChatCommand.say)
                    {
                        bDisplay = true;
                    }
                    else if (bViewTeam && oChatRow.Command == ChatCommand.sayteam)
                    {
                        bDisplay = true;
                    }
                    else if (bViewFire && oChatRow.Command == ChatCommand.sayfireteam)
                    {
                        bDisplay = true;
                    }
                    else if (bViewAdmin && oChatRow.Command == ChatCommand.adminchat)
                    {
                        bDisplay = true;
                    }
                    else if (bViewPrivate && oChatRow.Command == ChatCommand.privmsg)
                    {
                        bDisplay = true;
                    }

                    if (bDisplay)
                    {
                        if (bViewCommandsHide)
                        {
                            if (oChatRow.IsCommand)
                            {
                                bDisplay = false;
                            }
                        }
                        else if (bViewCommandsOnly)
                        {
                            if (!oChatRow.IsCommand)
                            {
                                bDisplay = false;
                            }
                        }

                        if (bDisplay)
                        {
                            if (bIntermissionHide)
                            {
                                if (oChatRow.Intermission)
                                {
                                    bDisplay = false;
                                }
                            }
                            else if (bIntermissionOnly)
                            {
                                if (!oChatRow.Intermission)
                                {
                                    bDisplay = false;
                                }
                            }

                            if (bDisplay)
                            {
                                if (bUseFilter)
                                {
                                    bDisplay = oFilter.IsMatch(oChatRow.Message) ||
                                               oFilter.IsMatch(oChatRow.FromName);
                                }

                                if (bDisplay)
                                {
                                    _oVisibleLog.Add(new ChatItem(oChatRow));
                                }
                            }
                        }
                    }
                }

                // Setting VirtualListSize makes the list ask for rows again by index through
                // RetrieveVirtualItem.
                _oList.VirtualListSize = _oVisibleLog.Count;

                _oStatus.Text = "Showing " + _oVisibleLog.Count + " of " + _oLog.Count;
            }
        }

        /// <summary>
        /// Takes an object so it can be passed as a generic value. Any negative value fills the bar
        /// to its maximum, and a value past it, from a log that grew while it was read, stops there.
        /// </summary>
        public void SetProgress(object oValue)
        {
            int nValue = (int) oValue;
            if (nValue < 0)
            {
                _oProgress.Value = _oProgress.Maximum;
            }
            else
            {
                _oProgress.Value = Math.Min(nValue, _oProgress.Maximum);
            }
        }
        #endregion

        /// <summary>
        /// Columns 1 to 4 compare Map, FromName, To and Message ignoring case. Equal values fall
        /// back to time, sorted in the same direction. Column 0, Time, has no case of its own, so
        /// it sorts by time alone.
        /// </summary>
        private void SortColumn(int nColumn)
        {
            if (_nColumn == nColumn)
            {
                _bAscending = !_bAscending;
            }
            else
            {
                _bAscending = true;
            }

            _nColumn = nColumn;

            _oVisibleLog.Sort(
                (c1, c2) =>
                    {
                        int nComp = 0;

                        switch (nColumn)
                        {
                            case 1:
                                nComp = (_bAscending ? 1 : -1) * string.Compare(c1.ChatRow.Map,
                                                                                 c2.ChatRow.Map, true);
                                break;

                            case 2:
                                nComp = (_bAscending ? 1 : -1) *
                                        string.Compare(c1.ChatRow.FromName, c2.ChatRow.FromName, true);
                                break;

                            case 3:
                                // Sorts by the stored recipient. That is "All" for every
                                // non-private row, even though the column shows the command name
                                // for those rows.
                                nComp = (_bAscending ? 1 : -1) * string.Compare(c1.ChatRow.To,
                                                                                 c2.ChatRow.To, true);
                                break;

                            case 4:
                                nComp = (_bAscending ? 1 : -1) *
                                        string.Compare(c1.ChatRow.Message, c2.ChatRow.Message, true);
                                break;

                            default:
                                nComp = 0;
                                break;
                        }

                        // Compares by the time difference in whole seconds. 00:12:34 against
                        // 00:12:30 gives 4, so the later row goes after the earlier one when
                        // ascending. List.Sort is not stable, so rows equal in both keys may
                        // change places.
                        if (nComp == 0)
                        {
                            return (_bAscending ? 1 : -1) *
                                   (int) (c1.ChatRow.Time.TotalSeconds -
                                          c2.ChatRow.Time.TotalSeconds);
                        }
                        return nComp;
                    }
                );

            // The ChatItem objects move with their rows and keep their built list items, so only
            // the view needs resetting. Going through a size of 0 makes the list drop what it
            // shows and request every visible index again from the reordered _oVisibleLog.
            _ClearView();

            // oh the ugly hack!
            _oList.VirtualListSize = 0;
            _oList.VirtualListSize = _oVisibleLog.Count;
        }

        #region Event handlers
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _LoadFile();
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _SaveFile();
        }

        private string _ClearName(string sName)
        {
            for (int i = 0; i < sName.Length; i++)
            {
                char cChar = sName[i];
                if (cChar == '^')
                {
                    sName = sName.Remove(i, 2);
                }
            }
            return sName;
        }

        private void OnColumnClick(object sender, ColumnClickEventArgs e)
        {
            SortColumn(e.Column);
        }

        /// <summary>
        /// Flips the channel item's check mark itself, then rebuilds the visible rows with the new
        /// setting.
        /// </summary>
        private void ToggleViewCheck(object sender, EventArgs e)
        {
            ToolStripMenuItem oItem = sender as ToolStripMenuItem;
            oItem.Checked = !oItem.Checked;

            LoadChat();
        }

        /// <summary>
        /// Makes the clicked item the only checked one among its siblings. Each entry of the parent
        /// is cast to ToolStripMenuItem in the loop, so these submenus must hold no separators.
        /// Indeterminate still counts as Checked, which is what LoadChat reads, and it matches the
        /// state the designer gives the default items.
        /// </summary>
        private void ToggleViewRadio(object sender, EventArgs e)
        {
            ToolStripMenuItem oItem = sender as ToolStripMenuItem;
            ToolStripDropDownMenu oParent = oItem.Owner as ToolStripDropDownMenu;

            foreach (ToolStripMenuItem oChildItem in oParent.Items)
            {
                oChildItem.Checked = false;
            }

            oItem.Checked = true;
            oItem.CheckState = CheckState.Indeterminate;

            LoadChat();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            About oAbout = new About();
            oAbout.ShowDialog();
        }

        /// <summary>
        /// Program.FindText is updated on every key release. Enter runs FindChat when the combo box
        /// shows "Find" (index 0). It runs LoadChat for "Filter", which applies the same text as a
        /// filter.
        /// </summary>
        private void toolStripTextBox1_KeyUp(object sender, KeyEventArgs e)
        {
            Program.FindText = _oFilter.Text;

            if (e.KeyCode == Keys.Return)
            {
                if (_oFilterType.SelectedIndex == 0)
                {
                    FindChat();
                }
                else
                {
                    LoadChat();
                }
            }
        }
        #endregion

        #region List methods
        /// <summary>
        /// Serves list items by index from _oVisibleLog. The first time a row is shown, its item is
        /// built and cached on its ChatItem.
        /// </summary>
        private void RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            if (_oVisibleLog[e.ItemIndex].ListViewItem != null)
            {
                e.Item = _oVisibleLog[e.ItemIndex].ListViewItem;
            }
            else
            {
                ListViewItem oItem = _GetListViewItem(_oVisibleLog[e.ItemIndex].ChatRow);

                _oVisibleLog[e.ItemIndex].ListViewItem = oItem;

                e.Item = oItem;
            }
        }

        /// <summary>
        /// Builds items ahead of time for the range the list announces, so scrolling finds them
        /// already cached.
        /// </summary>
        private void CacheVirtualItems(object sender, CacheVirtualItemsEventArgs e)
        {
            for (int i = e.StartIndex; i < e.EndIndex; i++)
            {
                if (_oVisibleLog[i].ListViewItem == null)
                {
                    _oVisibleLog[i].ListViewItem = _GetListViewItem(_oVisibleLog[i].ChatRow);
                }
            }
        }

        /// <summary>
        /// Builds five cells in header order: time, map, sender, recipient or command, and message.
        /// UseItemStyleForSubItems is turned off so that each cell keeps its own colors.
        /// Intermission rows get a dark slate background instead of black, and the message takes
        /// its color from the row's command through ETColors.GetCommandColor.
        /// </summary>
        private ListViewItem _GetListViewItem(ChatRow oChatRow)
        {
            Color oBackColor = oChatRow.Intermission ? Color.DarkSlateGray : Color.Black;

            ListViewItem oItem = new ListViewItem(oChatRow.Time.ToString());
            oItem.UseItemStyleForSubItems = false;
            oItem.BackColor = oBackColor;
            oItem.ForeColor = Color.DimGray;

            var oCell = oItem.SubItems.Add(oChatRow.Map);
            oCell.BackColor = oBackColor;
            oCell.ForeColor = Color.DimGray;

            oCell = oItem.SubItems.Add(oChatRow.FromName);
            oCell.BackColor = oBackColor;

            // Private messages show their recipient here. Other rows show their command name
            // instead, dimmed, for example "sayteam".
            if (oChatRow.Command == ChatCommand.privmsg)
            {
                oCell = oItem.SubItems.Add(oChatRow.To);
            }
            else
            {
                oCell = oItem.SubItems.Add(oChatRow.Command.ToString());
                oCell.ForeColor = Color.DimGray;
            }
            oCell.BackColor = oBackColor;


            oCell = oItem.SubItems.Add(oChatRow.Message);
            oCell.BackColor = oBackColor;
            oCell.ForeColor = ETColors.GetCommandColor(oChatRow.Command);

            return oItem;
        }
        #endregion

        /// <summary>
        /// Opens the player window for the first selected row. The index check covers a selection
        /// left over from a longer list. The row's FromName must equal a key in _oUsers, which
        /// holds UserInfo.ClearName values; otherwise a not-found message is shown.
        /// </summary>
        private void ListOnDoubleClick(object sender, MouseEventArgs e)
        {
            if (_oList.SelectedIndices.Count == 0)
            {
                return;
            }

            int nIndex = _oList.SelectedIndices[0];
            if (nIndex >= _oVisibleLog.Count)
            {
                return;
            }

            string sName = _oVisibleLog[nIndex].ChatRow.FromName;

            // The worker thread may be adding players while a load runs.
            UserInfo oInfo;
            lock (_oUsers)
            {
                _oUsers.TryGetValue(sName, out oInfo);
            }
            if (oInfo == null)
            {
                MessageBox.Show("Player data not found!");
                return;
            }
            UserData oForm = new UserData(oInfo);
            oForm.ShowDialog();
        }

        /// <summary>
        /// Opens the local help.htm with its associated program when the file exists, and a help
        /// web page otherwise.
        /// </summary>
        private void onlineHelpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (File.Exists("help.htm"))
            {
                Process.Start("help.htm");
            }
            else
            {
                Process.Start("http://www.clan-help.example/");
            }
        }

        /// <summary>
        /// Counts chat rows per sender over the whole log, not only the visible rows, and skips
        /// admin command rows. The comparison i2.Value - i1.Value sorts in descending order: with
        /// counts A=3 and B=7, comparing (A, B) gives 4, so B comes first.
        /// </summary>
        private void bigestChattersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Dictionary<string, int> oChatters = new Dictionary<string, int>();

            lock (_oLog)
            {
                for (int i = 0; i < _oLog.Count; i++)
                {
                    ChatRow oChatRow = _oLog[i];
                    if (oChatRow.IsCommand)
                    {
                        continue;
                    }

                    if (oChatters.ContainsKey(oChatRow.FromName))
                    {
                        oChatters[oChatRow.FromName] = oChatters[oChatRow.FromName] + 1;
                    }
                    else
                    {
                        oChatters[oChatRow.FromName] = 1;
                    }
                }
            }

            List<KeyValuePair<string, int>> oSortable = new List<KeyValuePair<string, int>>();
            foreach (string sName in oChatters.Keys)
            {
                oSortable.Add(new KeyValuePair<string, int>(sName, oChatters[sName]));
            }

            oSortable.Sort(
                delegate(KeyValuePair<string, int> i1, KeyValuePair<string, int> i2)
                {
                    return i2.Value - i1.Value;
                });

            // Columns added by name only are string columns, so the counts are stored as text in
            // the report table.
            DataTable oData = new DataTable();
            oData.Columns.Add("Name");
            oData.Columns.Add("Chats");

            foreach (KeyValuePair<string, int> oKeyPair in oSortable)
            {
                oData.Rows.Add(oKeyPair.Key, oKeyPair.Value);
            }

            Report oReport = new Report(oData);
            oReport.ShowDialog();
        }

        /// <summary>
        /// Works like the chatters report, but counts admin command rows only, grouped by
        /// ChatRow.AdminCommand.
        /// </summary>
        private void commandUsageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Dictionary<string, int> oCommands = new Dictionary<string, int>();

            lock (_oLog)
            {
                for (int i = 0; i < _oLog.Count; i++)
                {
                    ChatRow oChatRow = _oLog[i];
                    if (!oChatRow.IsCommand)
                    {
                        continue;
                    }

                    if (oCommands.ContainsKey(oChatRow.AdminCommand))
                    {
                        oCommands[oChatRow.AdminCommand] = oCommands[oChatRow.AdminCommand] + 1;
                    }
                    else
                    {
                        oCommands[oChatRow.AdminCommand] = 1;
                    }
                }
            }

            List<KeyValuePair<string, int>> oSortable = new List<KeyValuePair<string, int>>();
            foreach (string sName in oCommands.Keys)
            {
                oSortable.Add(new KeyValuePair<string, int>(sName, oCommands[sName]));
            }

            oSortable.Sort(
                delegate(KeyValuePair<string, int> i1, KeyValuePair<string, int> i2)
                {
                    return i2.Value - i1.Value;
                });

            DataTable oData = new DataTable();
            oData.Columns.Add("Command");
            oData.Columns.Add("Usage");

            foreach (KeyValuePair<string, int> oKeyPair in oSortable)
            {
                oData.Rows.Add(oKeyPair.Key, oKeyPair.Value);
            }

            Report oReport = new Report(oData);
            oReport.ShowDialog();
        }

        /// <summary>
        /// Finds the next visible row whose message or FromName matches the filter text, with
        /// wildcards converted as in LoadChat. The search starts after the selected row, wraps to
        /// the top and stops before the selected row. With 10 rows and row 4 selected, rows 5 to 9
        /// and then 0 to 3 are tried.
        /// </summary>
        private void FindChat()
        {
            string sFilterDisplay = _oFilter.Text.Trim();

            if (string.IsNullOrEmpty(sFilterDisplay))
            {
                return;
            }

            Regex oFilter = null;
            try
            {
                sFilterDisplay = Regex.Escape(sFilterDisplay)
                    .Replace("\\*", "(.*?)")
                    .Replace("\\?", "(.)")
                    ;

                oFilter = new Regex(sFilterDisplay, RegexOptions.IgnoreCase | RegexOptions.Compiled);
            }
            catch
            {
                MessageBox.Show("Invalid regular expression filter!");
                return;
            }

            // With no selection nStart is -1, so the first loop covers every row and the second
            // covers none.
            int nStart = -1;
            if (_oList.SelectedIndices.Count > 0)
            {
                nStart = _oList.SelectedIndices[0];
            }

            for (int i = nStart + 1; i < _oVisibleLog.Count; i++)
            {
                ChatRow oChatRow = _oVisibleLog[i].ChatRow;
                if (!oFilter.IsMatch(oChatRow.Message) && !oFilter.IsMatch(oChatRow.FromName))
                {
                    continue;
                }

                // The selection is replaced rather than added to, so the next search starts from
                // this row.
                _oList.SelectedIndices.Clear();
                _oList.SelectedIndices.Add(i);
                _oList.EnsureVisible(i);

                return;
            }

            for (int i = 0; i < nStart; i++)
            {
                ChatRow oChatRow = _oVisibleLog[i].ChatRow;
                if (oFilter.IsMatch(oChatRow.Message) || oFilter.IsMatch(oChatRow.FromName))
                {
                    _oList.SelectedIndices.Clear();
                    _oList.SelectedIndices.Add(i);
                    _oList.EnsureVisible(i);

                    return;
                }
            }

            _oList.Focus();
            MessageBox.Show("No matches found in visible rows!");
        }

        #region List methods
        /// <summary>
        /// The virtual list keeps no items of its own, so only its columns are cleared, and the
        /// same column headers are added back.
        /// </summary>
        public void _ClearView()
        {
            _oList.Columns.Clear();
            _oList.Columns.AddRange(
                new ColumnHeader[]
                    {
                        oTime,
                        oMap,
                        oFrom,
                        oTo,
                        oMessage
                    });
        }
        #endregion

        #region Windows Form Designer generated code
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the menus, the filter tool strip, the ListView and the status strip. The list
        /// runs in VirtualMode and gets its rows from the handlers wired in Form1_Load. The View
        /// items start with every channel checked, commands hidden, and game and intermission chat
        /// mixed. The save dialog's filter order is CSV, text, HTML and BBCode, and the open dialog
        /// allows several files.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Form1));
            this.oTime = new ColumnHeader();
            this._oMenu = new MenuStrip();
            this.fileToolStripMenuItem = new ToolStripMenuItem();
            this.openToolStripMenuItem = new ToolStripMenuItem();
            this.saveToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.exitToolStripMenuItem = new ToolStripMenuItem();
            this.viewToolStripMenuItem = new ToolStripMenuItem();
            this._oViewMain = new ToolStripMenuItem();
            this._oViewTeam = new ToolStripMenuItem();
            this._oViewFireTeam = new ToolStripMenuItem();
            this._oViewAdmin = new ToolStripMenuItem();
            this._oViewPrivate = new ToolStripMenuItem();
            this.toolStripMenuItem3 = new ToolStripSeparator();
            this._oViewCommands = new ToolStripMenuItem();
            this.miscToolStripMenuItem = new ToolStripMenuItem();
            this._oViewCommandsOnly = new ToolStripMenuItem();
            this._oViewCommandsHide = new ToolStripMenuItem();
            this.intermissionToolStripMenuItem = new ToolStripMenuItem();
            this.mixedToolStripMenuItem = new ToolStripMenuItem();
            this._oViewIntermissionOnly = new ToolStripMenuItem();
            this._oViewIntermissionHide = new ToolStripMenuItem();
            this.reportsToolStripMenuItem = new ToolStripMenuItem();
            this.bigestChattersToolStripMenuItem = new ToolStripMenuItem();
            this.commandUsageToolStripMenuItem = new ToolStripMenuItem();
            this.helpToolStripMenuItem = new ToolStripMenuItem();
            this.onlineHelpToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem2 = new ToolStripSeparator();
            this.aboutToolStripMenuItem = new ToolStripMenuItem();
            this._oList = new ListView();
            this.oMap = new ColumnHeader();
            this.oFrom = new ColumnHeader();
            this.oTo = new ColumnHeader();
            this.oMessage = new ColumnHeader();
            this.toolStrip1 = new ToolStrip();
            this._oFilterType = new ToolStripComboBox();
            this._oFilter = new ToolStripTextBox();
            this.toolStripContainer1 = new ToolStripContainer();
            this.statusStrip1 = new StatusStrip();
            this._oProgress = new ToolStripProgressBar();
            this._oStatus = new ToolStripStatusLabel();
            this._oOpenFile = new OpenFileDialog();
            this._oSaveFile = new SaveFileDialog();
            this._oMenu.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // oTime
            // 
            this.oTime.Text = "Time";
            this.oTime.Width = 80;
            // 
            // _oMenu
            // 
            this._oMenu.Items.AddRange(new ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.reportsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this._oMenu.Location = new Point(0, 0);
            this._oMenu.Name = "_oMenu";
            this._oMenu.Size = new Size(704, 24);
            this._oMenu.TabIndex = 0;
            this._oMenu.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.toolStripMenuItem1,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new Size(35, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new Size(123, 22);
            this.openToolStripMenuItem.Text = "Open...";
            this.openToolStripMenuItem.Click += new EventHandler(this.openToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new Size(123, 22);
            this.saveToolStripMenuItem.Text = "Save...";
            this.saveToolStripMenuItem.Click += new EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new Size(120, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new Size(123, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this._oViewMain,
            this._oViewTeam,
            this._oViewFireTeam,
            this._oViewAdmin,
            this._oViewPrivate,
            this.toolStripMenuItem3,
            this._oViewCommands,
            this.intermissionToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new Size(41, 20);
            this.viewToolStripMenuItem.Text = "View";
            // 
            // _oViewMain
            // 
            this._oViewMain.Checked = true;
            this._oViewMain.CheckState = CheckState.Checked;
            this._oViewMain.Name = "_oViewMain";
            this._oViewMain.Size = new Size(167, 22);
            this._oViewMain.Text = "Main chat";
            this._oViewMain.Click += new EventHandler(this.ToggleViewCheck);
            // 
            // _oViewTeam
            // 
            this._oViewTeam.Checked = true;
            this._oViewTeam.CheckState = CheckState.Checked;
            this._oViewTeam.Name = "_oViewTeam";
            this._oViewTeam.Size = new Size(167, 22);
            this._oViewTeam.Text = "Team chat";
            this._oViewTeam.Click += new EventHandler(this.ToggleViewCheck);
            // 
            // _oViewFireTeam
            // 
            this._oViewFireTeam.Checked = true;
            this._oViewFireTeam.CheckState = CheckState.Checked;
            this._oViewFireTeam.Name = "_oViewFireTeam";
            this._oViewFireTeam.Size = new Size(167, 22);
            this._oViewFireTeam.Text = "Fireteam chat";
            this._oViewFireTeam.Click += new EventHandler(this.ToggleViewCheck);
            // 
            // _oViewAdmin
            // 
            this._oViewAdmin.Checked = true;
            this._oViewAdmin.CheckState = CheckState.Checked;
            this._oViewAdmin.Name = "_oViewAdmin";
            this._oViewAdmin.Size = new Size(167, 22);
            this._oViewAdmin.Text = "Admin chat";
            this._oViewAdmin.Click += new EventHandler(this.ToggleViewCheck);
            // 
            // _oViewPrivate
            // 
            this._oViewPrivate.Checked = true;
            this._oViewPrivate.CheckState = CheckState.Checked;
            this._oViewPrivate.Name = "_oViewPrivate";
            this._oViewPrivate.Size = new Size(167, 22);
            this._oViewPrivate.Text = "Private chat";
            this._oViewPrivate.Click += new EventHandler(this.ToggleViewCheck);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new Size(164, 6);
            // 
            // _oViewCommands
            // 
            this._oViewCommands.DropDownItems.AddRange(new ToolStripItem[] {
            this.miscToolStripMenuItem,
            this._oViewCommandsOnly,
            this._oViewCommandsHide});
            this._oViewCommands.Name = "_oViewCommands";
            this._oViewCommands.Size = new Size(167, 22);
            this._oViewCommands.Text = "Admin commands";
            // 
            // miscToolStripMenuItem
            // 
            this.miscToolStripMenuItem.Name = "miscToolStripMenuItem";
            this.miscToolStripMenuItem.Size = new Size(234, 22);
            this.miscToolStripMenuItem.Text = "Show commands && chat";
            this.miscToolStripMenuItem.Click += new EventHandler(this.ToggleViewRadio);
            // 
            // _oViewCommandsOnly
            // 
            this._oViewCommandsOnly.Name = "_oViewCommandsOnly";
            this._oViewCommandsOnly.Size = new Size(234, 22);
            this._oViewCommandsOnly.Text = "Show only commands (no chat)";
            this._oViewCommandsOnly.Click += new EventHandler(this.ToggleViewRadio);
            // 
            // _oViewCommandsHide
            // 
            this._oViewCommandsHide.Checked = true;
            this._oViewCommandsHide.CheckState = CheckState.Indeterminate;
            this._oViewCommandsHide.Name = "_oViewCommandsHide";
            this._oViewCommandsHide.Size = new Size(234, 22);
            this._oViewCommandsHide.Text = "Hide commands (only chat)";
            this._oViewCommandsHide.Click += new EventHandler(this.ToggleViewRadio);
            // 
            // intermissionToolStripMenuItem
            // 
            this.intermissionToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.mixedToolStripMenuItem,
            this._oViewIntermissionOnly,
            this._oViewIntermissionHide});
            this.intermissionToolStripMenuItem.Name = "intermissionToolStripMenuItem";
            this.intermissionToolStripMenuItem.Size = new Size(167, 22);
            this.intermissionToolStripMenuItem.Text = "Intermission";
            // 
            // mixedToolStripMenuItem
            // 
            this.mixedToolStripMenuItem.Checked = true;
            this.mixedToolStripMenuItem.CheckState = CheckState.Indeterminate;
            this.mixedToolStripMenuItem.Name = "mixedToolStripMenuItem";
            this.mixedToolStripMenuItem.Size = new Size(238, 22);
            this.mixedToolStripMenuItem.Text = "Show game && intermission chats";
            this.mixedToolStripMenuItem.Click += new EventHandler(this.ToggleViewRadio);
            // 
            // _oViewIntermissionOnly
            // 
            this._oViewIntermissionOnly.Name = "_oViewIntermissionOnly";
            this._oViewIntermissionOnly.Size = new Size(238, 22);
            this._oViewIntermissionOnly.Text = "Only show intermission chat";
            this._oViewIntermissionOnly.Click += new EventHandler(this.ToggleViewRadio);
            // 
            // _oViewIntermissionHide
            // 
            this._oViewIntermissionHide.Name = "_oViewIntermissionHide";
            this._oViewIntermissionHide.Size = new Size(238, 22);
            this._oViewIntermissionHide.Text = "Hide intermission chat";
            this._oViewIntermissionHide.Click += new EventHandler(this.ToggleViewRadio);
            // 
            // reportsToolStripMenuItem
            // 
            this.reportsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.bigestChattersToolStripMenuItem,
            this.commandUsageToolStripMenuItem});
            this.reportsToolStripMenuItem.Name = "reportsToolStripMenuItem";
            this.reportsToolStripMenuItem.Size = new Size(57, 20);
            this.reportsToolStripMenuItem.Text = "Reports";
            // 
            // bigestChattersToolStripMenuItem
            // 
            this.bigestChattersToolStripMenuItem.Name = "bigestChattersToolStripMenuItem";
            this.bigestChattersToolStripMenuItem.Size = new Size(164, 22);
            this.bigestChattersToolStripMenuItem.Text = "Bigest chatters";
            this.bigestChattersToolStripMenuItem.Click += new EventHandler(this.bigestChattersToolStripMenuItem_Click);
            // 
            // commandUsageToolStripMenuItem
            // 
            this.commandUsageToolStripMenuItem.Name = "commandUsageToolStripMenuItem";
            this.commandUsageToolStripMenuItem.Size = new Size(164, 22);
            this.commandUsageToolStripMenuItem.Text = "Command usage";
            this.commandUsageToolStripMenuItem.Click += new EventHandler(this.commandUsageToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.onlineHelpToolStripMenuItem,
            this.toolStripMenuItem2,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new Size(40, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // onlineHelpToolStripMenuItem
            // 
            this.onlineHelpToolStripMenuItem.Name = "onlineHelpToolStripMenuItem";
            this.onlineHelpToolStripMenuItem.Size = new Size(139, 22);
            this.onlineHelpToolStripMenuItem.Text = "Online Help";
            this.onlineHelpToolStripMenuItem.Click += new EventHandler(this.onlineHelpToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new Size(136, 6);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new Size(139, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // _oList
            // 
            this._oList.BackColor = Color.Black;
            this._oList.Columns.AddRange(new ColumnHeader[] {
            this.oTime,
            this.oMap,
            this.oFrom,
            this.oTo,
            this.oMessage});
            this._oList.Dock = DockStyle.Fill;
            this._oList.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this._oList.ForeColor = Color.White;
            this._oList.FullRowSelect = true;
            this._oList.HideSelection = false;
            this._oList.Location = new Point(0, 0);
            this._oList.Name = "_oList";
            this._oList.ShowGroups = false;
            this._oList.Size = new Size(704, 564);
            this._oList.TabIndex = 1;
            this._oList.UseCompatibleStateImageBehavior = false;
            this._oList.View = View.Details;
            this._oList.VirtualMode = true;
            this._oList.MouseDoubleClick += new MouseEventHandler(this.ListOnDoubleClick);
            this._oList.ColumnClick += new ColumnClickEventHandler(this.OnColumnClick);
            // 
            // oMap
            // 
            this.oMap.Text = "Map";
            this.oMap.Width = 80;
            // 
            // oFrom
            // 
            this.oFrom.Text = "From";
            this.oFrom.Width = 150;
            // 
            // oTo
            // 
            this.oTo.Text = "To";
            this.oTo.Width = 150;
            // 
            // oMessage
            // 
            this.oMessage.Text = "Message";
            this.oMessage.Width = 800;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = DockStyle.None;
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this._oFilterType,
            this._oFilter});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(704, 25);
            this.toolStrip1.Stretch = true;
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // _oFilterType
            // 
            this._oFilterType.BackColor = SystemColors.MenuBar;
            this._oFilterType.DropDownStyle = ComboBoxStyle.DropDownList;
            this._oFilterType.FlatStyle = FlatStyle.Flat;
            this._oFilterType.Items.AddRange(new object[] {
            "Find",
            "Filter"});
            this._oFilterType.Name = "_oFilterType";
            this._oFilterType.Size = new Size(75, 25);
            // 
            // _oFilter
            // 
            this._oFilter.Name = "_oFilter";
            this._oFilter.Size = new Size(500, 25);
            this._oFilter.TextBox.MinimumSize = new Size(500, 0);
            this._oFilter.KeyUp += new KeyEventHandler(this.toolStripTextBox1_KeyUp);
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.BottomToolStripPanel
            // 
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.statusStrip1);
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this._oList);
            this.toolStripContainer1.ContentPanel.Size = new Size(704, 564);
            this.toolStripContainer1.Dock = DockStyle.Fill;
            this.toolStripContainer1.Location = new Point(0, 24);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new Size(704, 611);
            this.toolStripContainer1.TabIndex = 3;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Dock = DockStyle.None;
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
            this._oProgress,
            this._oStatus});
            this.statusStrip1.Location = new Point(0, 0);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(704, 22);
            this.statusStrip1.TabIndex = 0;
            // 
            // _oProgress
            // 
            this._oProgress.Name = "_oProgress";
            this._oProgress.Size = new Size(100, 16);
            // 
            // _oStatus
            // 
            this._oStatus.Name = "_oStatus";
            this._oStatus.Size = new Size(32, 17);
            this._oStatus.Text = "Done";
            // 
            // _oOpenFile
            // 
            this._oOpenFile.DefaultExt = "log";
            this._oOpenFile.Filter = "Log files|*.log|All files|*.*";
            this._oOpenFile.Multiselect = true;
            this._oOpenFile.ReadOnlyChecked = true;
            // 
            // _oSaveFile
            // 
            this._oSaveFile.DefaultExt = "log";
            this._oSaveFile.Filter = "CVS|*.csv|Text file|*.txt|Html file|*.htm|BBCode|*.bb";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(704, 635);
            this.Controls.Add(this.toolStripContainer1);
            this.Controls.Add(this._oMenu);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this._oMenu;
            this.Name = "Form1";
            this.Text = "ETSnitch";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.Form1_Load);
            this._oMenu.ResumeLayout(false);
            this._oMenu.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// _ClearView adds the five ColumnHeader fields back after clearing the columns. These
        /// fields must therefore keep referring to the same header objects the designer created.
        /// </summary>
        private MenuStrip _oMenu;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ListView _oList;
        private ToolStrip toolStrip1;
        private ToolStripTextBox _oFilter;
        private ToolStripContainer toolStripContainer1;
        private OpenFileDialog _oOpenFile;
        private SaveFileDialog _oSaveFile;
        private ColumnHeader oMap;
        private ColumnHeader oFrom;
        private ColumnHeader oTo;
        private ColumnHeader oMessage;
        private ToolStripMenuItem saveToolStripMenuItem;
        private StatusStrip statusStrip1;
        private ToolStripProgressBar _oProgress;
        private ToolStripStatusLabel _oStatus;
        private ToolStripMenuItem viewToolStripMenuItem;
        private ToolStripMenuItem _oViewMain;
        private ToolStripMenuItem _oViewTeam;
        private ToolStripMenuItem _oViewFireTeam;
        private ToolStripMenuItem _oViewAdmin;
        private ToolStripMenuItem _oViewPrivate;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem _oViewCommands;
        private ToolStripMenuItem miscToolStripMenuItem;
        private ToolStripMenuItem _oViewCommandsOnly;
        private ToolStripMenuItem _oViewCommandsHide;
        private ToolStripMenuItem intermissionToolStripMenuItem;
        private ToolStripMenuItem mixedToolStripMenuItem;
        private ToolStripMenuItem _oViewIntermissionOnly;
        private ToolStripMenuItem _oViewIntermissionHide;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripMenuItem onlineHelpToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem reportsToolStripMenuItem;
        private ToolStripMenuItem bigestChattersToolStripMenuItem;
        private ToolStripMenuItem commandUsageToolStripMenuItem;
        private ToolStripComboBox _oFilterType;
        private ColumnHeader oTime;
        #endregion
    }
}
