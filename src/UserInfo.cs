/*
 * Holds one player's details and fills them from a backslash-separated key/value info string,
 * optionally preceded by a 32-character guid. Update can be called again on the same object: keys
 * that are present overwrite their fields and the others keep their values. Setting Name also
 * refreshes ClearName.
 */
using System;

namespace ETSnitch
{
    public class UserInfo
    {
        private string _sName = string.Empty;
        public int ID;
        /// <summary>
        /// ClearName drops each caret and the character after it, as in "^1Bob" to "Bob".
        /// </summary>
        public string Name
        {
            get { return _sName; }
            set
            {
                _sName = value;
                ClearName = _sName;
                for (int i = 0; i < ClearName.Length; i++)
                {
                    if (ClearName[i] == '^' && i + 1 < ClearName.Length)
                    {
                        ClearName = ClearName.Remove(i, 2);
                        i--;
                        continue;
                    }
                }
            }
        }

        public string ClearName = string.Empty;
        public string MAC = string.Empty;
        public string IP = string.Empty;
        public string Guid = string.Empty;
        public string Snaps = string.Empty;
        public string Rate = string.Empty;

        public UserInfo(int nID, bool bAsGuid, string sInfo)
        {
            ID = nID;
            Update(sInfo, bAsGuid);
        }

        public void Update(string sInfo, bool bAsGuid)
        {
            // Null or empty input changes nothing.
            if (String.IsNullOrEmpty(sInfo))
                return;

            sInfo = sInfo.Trim();

            if (bAsGuid)
            {
                // With the guid prefix, input of 32 characters or fewer is ignored entirely;
                // otherwise the first 32 become Guid and the rest is parsed.
                if (sInfo.Length <= 32)
                    return;
                Guid = sInfo.Substring(0, 32);
                sInfo = sInfo.Substring(32).Trim();
            }

            // Outer backslashes are removed so the first split entry is a key:
            // "\name\^1Bob\rate\25000" splits into name, ^1Bob, rate, 25000.
            sInfo = sInfo.Trim('\\');
            // Entries alternate key, value. Doubled backslashes hold an empty value, which is kept
            // so the pairing holds, and a last key with no value is skipped.
            string[] sData = sInfo.Split(new char[] { '\\' }, StringSplitOptions.None);
            for (int i = 0; i + 1 < sData.Length; i+=2)
            {
                // Keys match case-sensitively and unknown keys are skipped; a later duplicate
                // wins, so cl_guid overrides the prefix guid.
                switch (sData[i])
                {
                        case "ip":
                        IP = sData[i + 1];
                        break;
                        case "cl_guid":
                        Guid = sData[i + 1];
                        break;
                        case "snaps":
                        Snaps = sData[i + 1];
                        break;
                        case "rate":
                        Rate = sData[i + 1];
                        break;
                        case "n":
                        case "name":
                        Name = sData[i + 1];
                        break;
                        case "cl_mac":
                        MAC = sData[i + 1];
                        break;
                }
            }
        }
    }
}
