/*
 * Hands out the next order number for a key of COMP_CODE, ODTP_CODE and ODTP_CLASS_CODE, kept as
 * LAST_NO in ZZHDKEY. Callers set the three codes and Trans, then call Process. Process makes sure
 * a counter row exists, increments it, reads it back and builds ORD_NO. All three statements run
 * on the caller's Trans, in the order the steps need.
 */
namespace Ixlelin.Framework.Business
{
    /// <summary>
    /// Order numbering: the next number of a company, order type and class, from table ZZHDKEY.
    /// </summary>
    public class ZZHDKeyLib : BLogic
    {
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

        // takes the next number inside the caller's transaction; ORD_NO = ODTP_CODE + the number, 12 characters in all
        public void Process()
        {
            // INSERT OR IGNORE starts the counter at 0 for a key not seen before. It skips the
            // insert when it would break a constraint, as with an existing counter.
            Trans.Execute(
                "INSERT OR IGNORE INTO ZZHDKEY (COMP_CODE, ODTP_CODE, ODTP_CLASS_CODE, LAST_NO) VALUES (@p0, @p1, @p2, 0)",
                COMP_CODE, ODTP_CODE, ODTP_CLASS_CODE);
            // The increment comes before the read, so the first number for a new key is 1, not 0.
            Trans.Execute(
                "UPDATE ZZHDKEY SET LAST_NO = LAST_NO + 1 WHERE COMP_CODE = @p0 AND ODTP_CODE = @p1 AND ODTP_CLASS_CODE = @p2",
                COMP_CODE, ODTP_CODE, ODTP_CLASS_CODE);
            // Index [0] expects the row that the insert step made sure exists.
            string cLastNo = Trans.Select(
                "SELECT LAST_NO FROM ZZHDKEY WHERE COMP_CODE = @p0 AND ODTP_CODE = @p1 AND ODTP_CLASS_CODE = @p2",
                COMP_CODE, ODTP_CODE, ODTP_CLASS_CODE)[0]["LAST_NO"];
            // The result is left-padded with zeros to 12 characters. For example, ODTP_CODE "SO"
            // with LAST_NO 7 gives "SO" + "0000000007". PadLeft never truncates, so a longer
            // number gives more than 12 characters, and an ODTP_CODE over 12 characters makes
            // PadLeft throw.
            ORD_NO = ODTP_CODE + cLastNo.PadLeft(12 - ODTP_CODE.Length, '0');
        }
    }
}
