using System.Collections.Generic;
using System.Globalization;

using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
    /// <summary>
    /// The text of a stored query: SELECT its columns FROM ... [WHERE the clauses] ORDER BY ... [LIMIT].
    /// Values go in as escaped SQL literals: SQLStatement is plain text for QueryRows.
    /// </summary>
    public class ZZQLite
    {
        private const string ANY_COLUMN = "ZZLOOKUP_ANY_COLUMN";

        private string _FROM_TEXT = "";
        private string _ORDER_TEXT = "";
        private int _Restrict = 0;
        private List<AttributeMapping> _AttributeMappings = new List<AttributeMapping>();
        private List<string> _Clauses = new List<string>();
        private string _SQLStatement = "";

        public ZZQLite(string cFromText, string cOrderText, int iRestrict)
        {
            _FROM_TEXT = cFromText ?? "";
            _ORDER_TEXT = cOrderText ?? "";
            _Restrict = iRestrict;
        }

        // the query's columns (Name = ColumnName)
        public List<AttributeMapping> AttributeMappings
        {
            get { return _AttributeMappings; }
        }
        public string SQLStatement
        {
            get { return _SQLStatement; }
        }

        // a contains-match of cValue on one column, or (ZZLOOKUP_ANY_COLUMN) on any of the ;-separated columns
        public void AddXWhereClause(string cMode, string cColumns, string cValue)
        {
            if (string.IsNullOrEmpty(cValue) || string.IsNullOrEmpty(cColumns))
            {
                return;
            }
            string cLiteral = "'%" + cValue.Replace("\\", "\\\\").Replace("%", "\\%").Replace("_", "\\_").Replace("'", "''") + "%'";
            if (cMode == ANY_COLUMN)
            {
                List<string> objMatches = new List<string>();
                foreach (string cColumn in cColumns.Split(';'))
                {
                    if (cColumn.Trim() != "")
                    {
                        objMatches.Add(StreamContext.QuoteName(cColumn.Trim()) + " LIKE " + cLiteral + " ESCAPE '\\'");
                    }
                }
                if (objMatches.Count > 0)
                {
                    _Clauses.Add("(" + string.Join(" OR ", objMatches) + ")");
                }
            }
            else
            {
                _Clauses.Add(StreamContext.QuoteName(cColumns.Trim()) + " LIKE " + cLiteral + " ESCAPE '\\'");
            }
        }

        public void Make()
        {
            List<string> objColumns = new List<string>();
            foreach (AttributeMapping objAttributeMapping in AttributeMappings)
            {
                if (string.IsNullOrEmpty(objAttributeMapping.TableName))
                {
                    objColumns.Add(StreamContext.QuoteName(objAttributeMapping.ColumnName));
                }
                else
                {
                    objColumns.Add(StreamContext.QuoteName(objAttributeMapping.TableName + "." + objAttributeMapping.ColumnName));
                }
            }

            string cSQL = "SELECT " + string.Join(", ", objColumns) + " FROM " + _FROM_TEXT;
            if (_Clauses.Count > 0)
            {
                cSQL += " WHERE " + string.Join(" AND ", _Clauses);
            }
            if (_ORDER_TEXT.Trim() != "")
            {
                cSQL += " ORDER BY " + _ORDER_TEXT;
            }
            if (_Restrict > 0)
            {
                cSQL += " LIMIT " + _Restrict.ToString(CultureInfo.InvariantCulture);
            }
            _SQLStatement = cSQL;
        }
    }
}
