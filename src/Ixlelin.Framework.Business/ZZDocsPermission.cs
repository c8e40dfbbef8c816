namespace Ixlelin.Framework.Business
{
    /// <summary>
    /// A logon's rights on a screen (ACCESS, ADDNEW, UPDATE, DELETE, SECURITY_CODE), from table ZZDOCSPM.
    /// </summary>
    public class ZZDocsPermission : BLogic
    {
        public bool AccessRight(string cUID, string cLogon, string cAction)
        {
            // True if any row grants the right; with no row, there is no right.
            return Trans.Select(
                "SELECT 1 FROM ZZDOCSPM WHERE UID_CODE = @p0 AND LOGON_ID = @p1 AND RIGHT_CODE = @p2",
                cUID, cLogon, cAction).Count > 0;
        }
    }
}
