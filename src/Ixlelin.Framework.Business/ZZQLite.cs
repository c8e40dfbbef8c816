using System;
using System.Collections.Generic;

using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
    /// <summary>
    /// The text of a stored query: SELECT its columns FROM ... [WHERE the clauses] ORDER BY ... [LIMIT].
    /// Values go in as escaped SQL literals: SQLStatement is plain text for QueryRows.
    /// </summary>
    public class ZZQLite
    {
        private string _FROM_TEXT;
        private string _ORDER_TEXT;
        private int _Restrict;
        private List<AttributeMapping> _AttributeMappings = new List<AttributeMapping>();
        private List<string> _Clauses = new List<string>();
        private string _SQLStatement = "";

        public ZZQLite(string cFromText, string cOrderText, int iRestrict)
        {
            _FROM_TEXT = cFromText;
            _ORDER_TEXT = cOrderText;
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
            if (cValue == "" || cColumns == "")
            {
                return;
            }
            // Backslash is escaped first, so the backslashes added for % and _ are not doubled
            // again. Under ESCAPE '\', % and _ then match literally, and ' is doubled for the
            // literal. For example, 50%_off becomes '%50\%\_off%'.
            string cLike = " LIKE '%" + cValue.Replace("\\", "\\\\").Replace("%", "\\%").Replace("_", "\\_").Replace("'", "''") + "%' ESCAPE '\\'";
            // Any mode other than ZZLOOKUP_ANY_COLUMN treats cColumns as a single column name,
            // semicolons included.
            string[] objColumns = new string[] { cColumns };
            if (cMode == "ZZLOOKUP_ANY_COLUMN")
            {
                objColumns = cColumns.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            }
            List<string> objMatches = new List<string>();
            foreach (string cColumn in objColumns)
            {
                objMatches.Add(StreamContext.QuoteName(cColumn) + cLike);
            }
            // The column matches are OR-ed inside one parenthesised group, so the AND in Make
            // joins whole clauses.
            _Clauses.Add("(" + string.Join(" OR ", objMatches) + ")");
        }

        // a clause of plain SQL text, AND-ed with the others ("" adds nothing)
        public void AddClause(string cClause)
        {
            if (cClause != "")
            {
                _Clauses.Add("(" + cClause + ")");
            }
        }

        public void Make()
        {
            List<string> objColumns = new List<string>();
            foreach (AttributeMapping objAttributeMapping in AttributeMappings)
            {
                objColumns.Add(StreamContext.QuoteName(objAttributeMapping.TableName + "." + objAttributeMapping.ColumnName));
            }
            _SQLStatement = "SELECT " + string.Join(", ", objColumns) + " FROM " + _FROM_TEXT;
            if (_Clauses.Count > 0)
            {
                _SQLStatement += " WHERE " + string.Join(" AND ", _Clauses);
            }
            // ORDER BY is always added, so the stored ORDER_TEXT must not be empty.
            _SQLStatement += " ORDER BY " + _ORDER_TEXT;
            // Zero or a negative value means no LIMIT.
            if (_Restrict > 0)
            {
                _SQLStatement += " LIMIT " + _Restrict;
            }
        }
    }
}
