using System;
using System.Collections.Generic;
using System.Globalization;

using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.Business
{
    /// <summary>
    /// Order numbering: the next number of a company, order type and class, from table ZZHDKEY.
    /// ORD_NO = ODTP_CODE + the number zero-padded to 12 characters in all.
    /// </summary>
    public class ZZHDKeyLib : BLogic
    {
        private const int ORD_NO_LENGTH = 12;

        private string _COMP_CODE = "";
        private string _ODTP_CODE = "";
        private string _ODTP_CLASS_CODE = "";
        private string _ORD_NO = "";

        public string COMP_CODE
        {
            get { return _COMP_CODE; }
            set { _COMP_CODE = value; }
        }
        public string ODTP_CODE
        {
            get { return _ODTP_CODE; }
            set { _ODTP_CODE = value; }
        }
        public string ODTP_CLASS_CODE
        {
            get { return _ODTP_CLASS_CODE; }
            set { _ODTP_CLASS_CODE = value; }
        }
        public string ORD_NO
        {
            get { return _ORD_NO; }
            set { _ORD_NO = value; }
        }

        // takes the next number inside the caller's transaction
        public void Process()
        {
            string cComp = COMP_CODE ?? "";
            string cOdtp = ODTP_CODE ?? "";
            string cClass = ODTP_CLASS_CODE ?? "";

            Trans.Execute(
                "INSERT OR IGNORE INTO ZZHDKEY (COMP_CODE, ODTP_CODE, ODTP_CLASS_CODE, LAST_NO) VALUES (@p0, @p1, @p2, 0)",
                cComp, cOdtp, cClass);
            Trans.Execute(
                "UPDATE ZZHDKEY SET LAST_NO = LAST_NO + 1 WHERE COMP_CODE = @p0 AND ODTP_CODE = @p1 AND ODTP_CLASS_CODE = @p2",
                cComp, cOdtp, cClass);
            List<Dictionary<string, string>> objRows = Trans.Select(
                "SELECT LAST_NO FROM ZZHDKEY WHERE COMP_CODE = @p0 AND ODTP_CODE = @p1 AND ODTP_CLASS_CODE = @p2",
                cComp, cOdtp, cClass);

            int iLastNo = new VContexts(objRows[0]).getInteger("LAST_NO");
            string cNumber = iLastNo.ToString(CultureInfo.InvariantCulture);
            ORD_NO = cOdtp + cNumber.PadLeft(Math.Max(ORD_NO_LENGTH - cOdtp.Length, 0), '0');
        }
    }
}
