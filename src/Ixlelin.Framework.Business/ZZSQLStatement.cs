using System.Collections.Generic;

using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.Business
{
    /// <summary>
    /// A stored query: its FROM and ORDER BY from table ZZUSQL, its columns from ZZUSQLC, made into a ZZQLite
    /// narrowed to the rows that the logon of ZZLiveBlock may read.
    /// </summary>
    public class ZZSQLStatement : BLogic
    {
        private string _UID_CODE = "";
        private int _Restrict = 0;
        private ZZQLite _oZZQLite;

        public string UID_CODE
        {
            get { return _UID_CODE; }
            set { _UID_CODE = value; }
        }
        // LIMIT of the query when > 0
        public int Restrict
        {
            get { return _Restrict; }
            set { _Restrict = value; }
        }
        public ZZQLite oZZQLite
        {
            get { return _oZZQLite; }
            set { _oZZQLite = value; }
        }

        public void Process(string cQueryCode)
        {
            List<Dictionary<string, string>> objRows = Trans.Select(
                "SELECT FROM_TEXT, ORDER_TEXT FROM ZZUSQL WHERE USQL_CODE = @p0", cQueryCode);
            if (objRows.Count == 0)
            {
                // A missing query code throws instead of building a query with no FROM or columns.
                throw new LogisticException(cQueryCode, "DataNotFd", cQueryCode);
            }
            oZZQLite = new ZZQLite(objRows[0]["FROM_TEXT"], objRows[0]["ORDER_TEXT"], Restrict);

            // ORDINAL fixes the order of the SELECT list.
            foreach (Dictionary<string, string> objRow in Trans.Select(
                "SELECT TABLE_NAME, COLUMN_NAME FROM ZZUSQLC WHERE USQL_CODE = @p0 ORDER BY ORDINAL", cQueryCode))
            {
                AttributeMapping objAttributeMapping = new AttributeMapping();
                objAttributeMapping.TableName = objRow["TABLE_NAME"];
                objAttributeMapping.ColumnName = objRow["COLUMN_NAME"];
                // Name is COLUMN_NAME alone, so same-named columns from different tables get equal
                // names.
                objAttributeMapping.Name = objRow["COLUMN_NAME"];
                oZZQLite.AttributeMappings.Add(objAttributeMapping);
            }

            // only the rows that the live block's logon may read: none without ACCESS, else as its data permission allows
            string cLogon = XLiveManagement.getInstance()[ZZLiveBlock].getValue("LOGON_ID");
            ZZDocsPermission objDocsPermission = new ZZDocsPermission();
            objDocsPermission.Trans = Trans;
            ZZDataPermission objDataPermission = new ZZDataPermission();
            objDataPermission.Trans = Trans;
            objDataPermission.ZZLOGON_ID = cLogon;
            // FROM_TEXT doubles as the permission's table name, so the ZZDATAPM row must carry
            // exactly the same text.
            objDataPermission.TABLE_NAME = objRows[0]["FROM_TEXT"];
            Condition objCondition = new Condition();
            objDataPermission.AccessCondition(objCondition);
            // Without ACCESS, the clause 0 = 1 matches no row. With ACCESS, the data-permission
            // condition narrows the rows instead.
            oZZQLite.AddClause(objDocsPermission.AccessRight(UID_CODE, cLogon, "ACCESS") ? objCondition.ToSql(null) : "0 = 1");
        }
    }
}
