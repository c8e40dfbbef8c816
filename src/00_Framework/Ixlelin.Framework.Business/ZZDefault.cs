using System;
using System.Collections.Generic;

using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.Business
{
    /// <summary>
    /// A screen's configured defaults, from table ZZDEFAULT (UID_CODE, COLUMN_NAME, DEFAULT_VALUE).
    /// Where no row is set the current value is kept.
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
            string cValue;
            if (ReadDefault(cColumn, out cValue))
            {
                return cValue;
            }
            return cCurrent;
        }

        public int getDefault(string cColumn, int iCurrent)
        {
            string cValue;
            if (ReadDefault(cColumn, out cValue))
            {
                return _Convert.ToInt(cValue);
            }
            return iCurrent;
        }

        public decimal getDefault(string cColumn, decimal objCurrent)
        {
            string cValue;
            if (ReadDefault(cColumn, out cValue))
            {
                return _Convert.ToDecimal(cValue);
            }
            return objCurrent;
        }

        public DateTime getDefault(string cColumn, DateTime objCurrent)
        {
            string cValue;
            if (ReadDefault(cColumn, out cValue))
            {
                return _Convert.ToDateTime(cValue);
            }
            return objCurrent;
        }

        // true when the screen has a row for the column
        private bool ReadDefault(string cColumn, out string cValue)
        {
            List<Dictionary<string, string>> objRows = Trans.Select(
                "SELECT DEFAULT_VALUE FROM ZZDEFAULT WHERE UID_CODE = @p0 AND COLUMN_NAME = @p1",
                UID_CODE ?? "", cColumn ?? "");
            if (objRows.Count == 0)
            {
                cValue = "";
                return false;
            }
            cValue = new VContexts(objRows[0]).getValue("DEFAULT_VALUE");
            return true;
        }
    }
}
