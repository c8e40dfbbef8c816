/*
 * Parses text made of separated key/value pieces into a dictionary. When DecodeBase64 is on, each
 * piece is first decoded from base64 as UTF-8. Separator and Separatorb must be set before Split,
 * which reads the text given to the constructor. Lookups through the indexer return "" for missing
 * keys.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Ixlelin.Framework.Util
{
    /// <summary>
    /// Splits "k=v|k=v" text (each piece optionally base64) into keys and values.
    /// </summary>
    public class Spliter
    {
        private string _Text;
        private char _Separator;
        private char _Separatorb;
        private bool _DecodeBase64;
        private Dictionary<string, string> _Values = new Dictionary<string, string>();

        public Spliter(string cText)
        {
            _Text = cText;
        }

        // between the pieces
        public char Separator
        {
            get { return _Separator; }
            set { _Separator = value; }
        }
        // between a piece's key and value
        public char Separatorb
        {
            get { return _Separatorb; }
            set { _Separatorb = value; }
        }
        public bool DecodeBase64
        {
            get { return _DecodeBase64; }
            set { _DecodeBase64 = value; }
        }

        // the value of a key, "" when absent
        public string this[string cKey]
        {
            get
            {
                string cValue;
                return _Values.TryGetValue(cKey, out cValue) ? cValue : "";
            }
        }

        public void Split()
        {
            foreach (string cPiece in _Text.Split(Separator))
            {
                // When DecodeBase64 is on, every piece is decoded, and a piece that is not valid
                // base64 makes Convert.FromBase64String throw a FormatException.
                string cPair = DecodeBase64 ? Encoding.UTF8.GetString(Convert.FromBase64String(cPiece)) : cPiece;
                // Only the first Separatorb splits a piece, so with '=' the piece "a=b=c" gives
                // key a and value "b=c". A piece with no separator is skipped, and a repeated key
                // keeps its last value.
                int iAt = cPair.IndexOf(Separatorb);
                if (iAt >= 0)
                {
                    _Values[cPair.Substring(0, iAt)] = cPair.Substring(iAt + 1);
                }
            }
        }
    }
}
