using System.Collections.Generic;

namespace Dot.StreamObject
{
    /// <summary>
    /// A WHERE group: its own terms are AND-ed; its children are OR-ed with each other,
    /// and that OR group is AND-ed with the terms.
    /// </summary>
    public class Condition
    {
        /// <summary>
        /// These three lists run in parallel: index i of each is one term, and AddTerm appends to
        /// all three together.
        /// </summary>
        private List<string> _Columns = new List<string>();
        private List<string> _Operators = new List<string>();
        private List<object> _Values = new List<object>();
        private List<Condition> _Children = new List<Condition>();

        public void Equals(string cColumn, object objValue)
        {
            AddTerm(cColumn, "=", objValue);
        }

        public void GreaterThan(string cColumn, object objValue)
        {
            AddTerm(cColumn, ">", objValue);
        }

        public void LessThan(string cColumn, object objValue)
        {
            AddTerm(cColumn, "<", objValue);
        }

        /// <summary>
        /// Contains-match of cText; an empty column name adds nothing.
        /// </summary>
        public void Expression(string cColumn, string cText)
        {
            if (string.IsNullOrEmpty(cColumn))
            {
                return;
            }
            // The backslash is doubled first, so the backslashes added before % and _ are not
            // doubled again. For example, "5%_a" becomes "5\%\_a", which matches literally under
            // ESCAPE '\'.
            string cEscaped = (cText ?? "").Replace("\\", "\\\\").Replace("%", "\\%").Replace("_", "\\_");
            AddTerm(cColumn, "LIKE", "%" + cEscaped + "%");
        }

        /// <summary>
        /// A child group, OR-ed with the other children.
        /// </summary>
        public Condition NewCondition()
        {
            Condition objCondition = new Condition();
            _Children.Add(objCondition);
            return objCondition;
        }

        private void AddTerm(string cColumn, string cOperator, object objValue)
        {
            _Columns.Add(cColumn);
            _Operators.Add(cOperator);
            _Values.Add(objValue);
        }

        /// <summary>
        /// The SQL text of this group ("" when it has nothing); values go into objArgs as @p0, @p1, ...
        /// (objArgs null: written in as SQL literals, for plain SQL text)
        /// </summary>
        internal string ToSql(List<object> objArgs)
        {
            List<string> objParts = new List<string>();
            for (int i = 0; i < _Columns.Count; i++)
            {
                // The parameter number is taken before the value is added, so @pN names index N of
                // objArgs, which is how NewCommand numbers its parameters.
                string cTerm = StreamContext.QuoteName(_Columns[i]) + " " + _Operators[i] + " "
                    + (objArgs == null ? StreamContext.Literal(_Values[i]) : "@p" + objArgs.Count);
                if (_Operators[i] == "LIKE")
                {
                    // The ESCAPE clause is needed because Expression escapes with a backslash;
                    // without it, \% would not match a literal percent sign.
                    cTerm += " ESCAPE '\\'";
                }
                if (objArgs != null)
                {
                    objArgs.Add(_Values[i]);
                }
                objParts.Add(cTerm);
            }

            List<string> objChildren = new List<string>();
            foreach (Condition objChild in _Children)
            {
                // Children share objArgs, so the @p numbering continues across the whole tree.
                string cChild = objChild.ToSql(objArgs);
                // Empty child groups are dropped so that "()" never reaches the SQL.
                if (cChild != "")
                {
                    objChildren.Add("(" + cChild + ")");
                }
            }
            if (objChildren.Count > 0)
            {
                objParts.Add("(" + string.Join(" OR ", objChildren) + ")");
            }
            // For example, terms A and B with children C and D give A AND B AND ((C) OR (D)).
            return string.Join(" AND ", objParts);
        }
    }
}
