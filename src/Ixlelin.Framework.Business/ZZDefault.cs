/*
 * Gives a screen's default for a column from ZZDEFAULT, keyed by UID_CODE and column name. The
 * typed getDefault overloads share ReadDefault. A column with no row returns the caller's current
 * value. Otherwise the stored text is returned, or converted with XConvert to int, decimal or
 * DateTime. Trans and UID_CODE must be set before any call.
 */
using System;
using System.Collections.Generic;

using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.Business
{
    /// <summary>
    /// A screen's defaults, from table ZZDEFAULT; where no row is set the current value is kept.
    /// </summary>
    public class ZZDefault : BLogic
    {
        private string _UID_CODE = "";
        private XConvert _Convert = new XConvert();

        public string UID_CODE
        {
            get { return _UID_CODE; }
            set { _UID_CODE = value; }
        }

        public string getDefault(string cColumn, string cCurrent)
        {
            // Only a missing row falls back to cCurrent. A row whose DEFAULT_VALUE is "" returns
            // "", which replaces the current value.
            return ReadDefault(cColumn) ?? cCurrent;
        }

        public int getDefault(string cColumn, int iCurrent)
        {
            string cValue = ReadDefault(cColumn);
            // The stored text goes through XConvert.ToInt. For example, a stored "5" returns 5
            // whatever iCurrent was.
            return cValue == null ? iCurrent : _Convert.ToInt(cValue);
        }

        public decimal getDefault(string cColumn, decimal objCurrent)
        {
            string cValue = ReadDefault(cColumn);
            return cValue == null ? objCurrent : _Convert.ToDecimal(cValue);
        }

        public DateTime getDefault(string cColumn, DateTime objCurrent)
        {
            string cValue = ReadDefault(cColumn);
            return cValue == null ? objCurrent : _Convert.ToDateTime(cValue);
        }

        // null when the screen has no row for the column
        private string ReadDefault(string cColumn)
        {
            List<Dictionary<string, string>> objRows = Trans.Select(
                "SELECT DEFAULT_VALUE FROM ZZDEFAULT WHERE UID_CODE = @p0 AND COLUMN_NAME = @p1", UID_CODE, cColumn);
            // Takes the first row only. The query has no ORDER BY, so with duplicate rows for a
            // key, which one comes first is up to the database.
            return objRows.Count == 0 ? null : objRows[0]["DEFAULT_VALUE"];
        }
    }
}
