/*
 * Reads a logon's row-level rights on one table from ZZDATAPM and adds them to a Condition.
 * Callers set Trans, ZZLOGON_ID and TABLE_NAME first. Each public method then reads the row again
 * through ReadRight. AccessCondition only matches the security codes. UpdateCondition and
 * DeleteCondition also cap ZSECURITY_RIGHT. A logon with no row adds nothing, so the condition is
 * left as it was.
 */
using System.Collections.Generic;

using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.Business
{
    /// <summary>
    /// A logon's row-level permission on a table, from table ZZDATAPM.
    /// </summary>
    public class ZZDataPermission : BLogic
    {
        private string _TABLE_NAME = "";
        private VContexts _ACCESS_AUTH = new VContexts();

        public string TABLE_NAME
        {
            get { return _TABLE_NAME; }
            set { _TABLE_NAME = value; }
        }
        public VContexts ACCESS_AUTH
        {
            get { return _ACCESS_AUTH; }
            set { _ACCESS_AUTH = value; }
        }

        // SECURITY_CODE1..6 and SECURITY_RIGHT of the logon for TABLE_NAME (empty when no row)
        public void DataAccessRight()
        {
            // Stores the row in ACCESS_AUTH. The Condition methods do not use it; they read the
            // table again.
            ACCESS_AUTH = ReadRight();
        }

        public void AccessCondition(Condition objCondition)
        {
            Narrow(objCondition, false);
        }

        public void UpdateCondition(Condition objCondition)
        {
            Narrow(objCondition, true);
        }

        public void DeleteCondition(Condition objCondition)
        {
            Narrow(objCondition, true);
        }

        // the row's codes must match the logon's; bRight: its right must not exceed the logon's. No row: no narrowing
        private void Narrow(Condition objCondition, bool bRight)
        {
            // Only the first matching row counts. With no row the method returns before adding any
            // clause.
            VContexts objRight = ReadRight();
            if (objRight.Count == 0)
            {
                return;
            }
            // The index runs from 1 to 6, pairing SECURITY_CODEi in ZZDATAPM with ZSECURITY_CODEi
            // on the target rows.
            for (int i = 1; i <= 6; i++)
            {
                string cCode = objRight.getValue("SECURITY_CODE" + i);
                // An empty code leaves that column out of the condition. A logon whose six codes
                // are all "" is narrowed only by right, and only on update or delete.
                if (cCode != "")
                {
                    objCondition.Equals("ZSECURITY_CODE" + i, cCode);
                }
            }
            if (bRight)
            {
                // LessThan with right+1 gives ZSECURITY_RIGHT ≤ right for integers. For example,
                // SECURITY_RIGHT 3 becomes ZSECURITY_RIGHT < 4.
                objCondition.LessThan("ZSECURITY_RIGHT", objRight.getInteger("SECURITY_RIGHT") + 1);
            }
        }

        private VContexts ReadRight()
        {
            List<Dictionary<string, string>> objRows = Trans.Select(
                "SELECT SECURITY_CODE1, SECURITY_CODE2, SECURITY_CODE3, SECURITY_CODE4, SECURITY_CODE5, SECURITY_CODE6, SECURITY_RIGHT"
                + " FROM ZZDATAPM WHERE LOGON_ID = @p0 AND TABLE_NAME = @p1", ZZLOGON_ID, TABLE_NAME);
            return objRows.Count == 0 ? new VContexts() : new VContexts(objRows[0]);
        }
    }
}
