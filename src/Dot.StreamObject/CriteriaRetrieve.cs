using System;
using System.Collections.Generic;

namespace Dot.StreamObject
{
    /// <summary>
    /// What to read of an entity type: one root condition, the order and a row limit.
    /// </summary>
    public class CriteriaRetrieve
    {
        private Type _EntityType;
        /// <summary>
        /// Only values above 0 add a LIMIT, so negative values also mean no limit.
        /// </summary>
        private int _Top = 0;
        private Condition _Condition = new Condition();
        private List<string> _OrderColumns = new List<string>();
        private List<bool> _OrderAsc = new List<bool>();

        public CriteriaRetrieve(Type objEntityType)
        {
            _EntityType = objEntityType;
        }

        // 0 = no limit
        public int Top
        {
            get { return _Top; }
            set { _Top = value; }
        }

        internal Type EntityType
        {
            get { return _EntityType; }
        }

        /// <summary>
        /// The criteria's root condition (the same one on every call).
        /// </summary>
        public Condition NewCondition()
        {
            // Every call returns this one group, so repeated calls add to the same WHERE. For OR,
            // use the group's own NewCondition.
            return _Condition;
        }

        public void OrderBy(string cColumn, bool bAsc)
        {
            _OrderColumns.Add(cColumn);
            _OrderAsc.Add(bAsc);
        }

        /// <summary>
        /// " WHERE ... ORDER BY ... LIMIT n" for the SELECT; values go into objArgs.
        /// </summary>
        internal string ToSql(List<object> objArgs)
        {
            string cSQL = "";
            // Given an empty objArgs, the WHERE values take @p0 onward, which is what
            // RetrieveEntitys passes.
            string cWhere = _Condition.ToSql(objArgs);
            if (cWhere != "")
            {
                cSQL += " WHERE " + cWhere;
            }
            for (int i = 0; i < _OrderColumns.Count; i++)
            {
                // Order columns are emitted in the sequence OrderBy was called, each quoted by
                // QuoteName.
                cSQL += (i == 0 ? " ORDER BY " : ", ") + StreamContext.QuoteName(_OrderColumns[i]) + (_OrderAsc[i] ? " ASC" : " DESC");
            }
            if (_Top > 0)
            {
                cSQL += " LIMIT " + _Top;
            }
            return cSQL;
        }
    }
}
