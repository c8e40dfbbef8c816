/*
 * Caches every ZZCAPTION row in memory and answers caption lookups through a chain of fallbacks.
 * LoadCaption opens its own StreamContext from DbName and keys each row by UID_CODE and LABEL_ID
 * joined with a newline. Caption tries the screen's key first, then the key with an empty UID,
 * then returns the label itself.
 */
using System.Collections.Generic;

using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// The captions of labels (table ZZCAPTION): a screen's own, else the global one (UID_CODE ''), else the label.
    /// </summary>
    public class ZZCaptions
    {
        private string _DbName = "";
        private Dictionary<string, string> _Captions = new Dictionary<string, string>();

        public string DbName
        {
            get { return _DbName; }
            set { _DbName = value; }
        }

        public void LoadCaption()
        {
            StreamContext objTrans = new StreamContext(DbName);
            foreach (Dictionary<string, string> objRow in objTrans.Select("SELECT UID_CODE, LABEL_ID, CAPTION FROM ZZCAPTION"))
            {
                // A later row with the same UID and label overwrites the earlier one instead of
                // throwing.
                _Captions[objRow["UID_CODE"] + "\n" + objRow["LABEL_ID"]] = objRow["CAPTION"];
            }
        }

        public string Caption(string cUID, string cLabel)
        {
            string cCaption;
            // Caption("S1", "NAME") looks up "S1\nNAME", then "\nNAME", then returns "NAME".
            if (_Captions.TryGetValue(cUID + "\n" + cLabel, out cCaption))
            {
                return cCaption;
            }
            return Caption(cLabel);
        }

        // the global caption
        public string Caption(string cLabel)
        {
            string cCaption;
            if (_Captions.TryGetValue("\n" + cLabel, out cCaption))
            {
                return cCaption;
            }
            return cLabel;
        }
    }
}
