using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Ixlelin.Framework.Util
{
    /// <summary>
    /// A named bag of string values (a row of a framework table, event data, panel state).
    /// </summary>
    public class VContexts
    {
        private Dictionary<string, string> _Values = new Dictionary<string, string>();

        public VContexts()
        {
        }

        // a row of StreamContext.Select
        public VContexts(Dictionary<string, string> objRow)
        {
            if (objRow != null)
            {
                foreach (KeyValuePair<string, string> objPair in objRow)
                {
                    setValue(objPair.Key, objPair.Value);
                }
            }
        }

        // "" when absent
        public string this[string cName]
        {
            get { return getValue(cName); }
            set { setValue(cName, value); }
        }

        public int Count
        {
            get { return _Values.Count; }
        }

        public string getValue(string cName)
        {
            string cValue;
            if (cName != null && _Values.TryGetValue(cName, out cValue))
            {
                return cValue;
            }
            return "";
        }

        // blank or bad → 0
        public int getInteger(string cName)
        {
            int iValue;
            if (int.TryParse(getValue(cName).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out iValue))
            {
                return iValue;
            }
            return 0;
        }

        // Y, YES, 1, TRUE (any case) → true
        public bool getBoolean(string cName)
        {
            switch (getValue(cName).Trim().ToUpperInvariant())
            {
                case "Y":
                case "YES":
                case "1":
                case "TRUE":
                    return true;
                default:
                    return false;
            }
        }

        public void setValue(string cName, string cValue)
        {
            _Values[cName ?? ""] = cValue ?? "";
        }

        // url-encoded k=v&k=v
        public string Serialize()
        {
            StringBuilder objText = new StringBuilder();
            foreach (KeyValuePair<string, string> objPair in _Values)
            {
                if (objText.Length > 0)
                {
                    objText.Append('&');
                }
                objText.Append(Uri.EscapeDataString(objPair.Key));
                objText.Append('=');
                objText.Append(Uri.EscapeDataString(objPair.Value));
            }
            return objText.ToString();
        }

        public static VContexts Parse(string cText)
        {
            VContexts objContexts = new VContexts();
            foreach (string cPair in (cText ?? "").Split('&'))
            {
                if (cPair == "")
                {
                    continue;
                }
                int iAt = cPair.IndexOf('=');
                if (iAt < 0)
                {
                    objContexts.setValue(Uri.UnescapeDataString(cPair), "");
                }
                else
                {
                    objContexts.setValue(Uri.UnescapeDataString(cPair.Substring(0, iAt)), Uri.UnescapeDataString(cPair.Substring(iAt + 1)));
                }
            }
            return objContexts;
        }
    }
}
