/*
 * Wraps a string-to-string dictionary that stands for one record. Lookups return "" instead of
 * throwing, and the typed reads are built on them. A query row is copied on construction, so later
 * edits do not change the source dictionary. Serialize and Parse turn the values into and back
 * from a percent-escaped key=value string joined with "&".
 */
using System;
using System.Collections.Generic;

namespace Ixlelin.Framework.Util
{
    /// <summary>
    /// A named bag of string values (a row of a framework table, event data, panel state).
    /// </summary>
    public class VContexts
    {
        private Dictionary<string, string> _Values;

        public VContexts()
        {
            _Values = new Dictionary<string, string>();
        }

        // a row of StreamContext.Select
        public VContexts(Dictionary<string, string> objRow)
        {
            _Values = new Dictionary<string, string>(objRow);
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
            return _Values.TryGetValue(cName, out cValue) ? cValue : "";
        }

        // blank or bad → 0
        public int getInteger(string cName)
        {
            // A missing key reads as "" and so also yields 0.
            return new XConvert().ToInt(getValue(cName));
        }

        // Y, YES, 1, TRUE (any case) → true
        public bool getBoolean(string cName)
        {
            // A missing key, or text such as "N" or "0", reads as false.
            switch (getValue(cName).ToUpperInvariant())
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
            // An existing key is overwritten rather than causing an exception.
            _Values[cName] = cValue;
        }

        // url-encoded k=v&k=v
        public string Serialize()
        {
            List<string> objPairs = new List<string>();
            foreach (KeyValuePair<string, string> objPair in _Values)
            {
                // Both sides are escaped, so "&" and "=" inside keys or values survive. A key x&y
                // with value b=c becomes x%26y=b%3Dc.
                objPairs.Add(Uri.EscapeDataString(objPair.Key) + "=" + Uri.EscapeDataString(objPair.Value));
            }
            return string.Join("&", objPairs);
        }

        public static VContexts Parse(string cText)
        {
            VContexts objContexts = new VContexts();
            foreach (string cPair in cText.Split(new char[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Each piece must contain "=". Without one, iAt is -1 and Substring throws. Empty
                // pieces from "&&" are already dropped by RemoveEmptyEntries.
                int iAt = cPair.IndexOf('=');
                objContexts.setValue(Uri.UnescapeDataString(cPair.Substring(0, iAt)), Uri.UnescapeDataString(cPair.Substring(iAt + 1)));
            }
            return objContexts;
        }
    }
}
