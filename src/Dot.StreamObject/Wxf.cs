using System.Collections.Generic;

namespace Dot.StreamObject
{
    /// <summary>
    /// Rows of a query for the grid: declared columns, rows of values by column name, a PK_DATA per row.
    /// </summary>
    public class Wxf
    {
        private List<AttributeMapping> _Columns = new List<AttributeMapping>();
        private List<Dictionary<string, object>> _Rows = new List<Dictionary<string, object>>();
        /// <summary>
        /// This list runs parallel to _Rows; Update appends one entry to each.
        /// </summary>
        private List<string> _PKS = new List<string>();
        /// <summary>
        /// This stays null until AddNew, so the indexer cannot be used before it.
        /// </summary>
        private Dictionary<string, object> _Row;
        private string _PK_DATA = "";

        public List<AttributeMapping> Columns
        {
            get { return _Columns; }
        }

        public int Count
        {
            get { return _Rows.Count; }
        }

        // ====================================================================================
        // Declaring the columns

        public void XDeclareStart()
        {
            // Only the columns are reset here; the rows are kept until XDeclareFinal.
            _Columns = new List<AttributeMapping>();
        }

        public void XDeclare(AttributeMapping objMapping)
        {
            _Columns.Add(objMapping);
        }

        /// <summary>
        /// Ends the declaration; the rows start empty.
        /// </summary>
        public void XDeclareFinal()
        {
            _Rows = new List<Dictionary<string, object>>();
            _PKS = new List<string>();
            _Row = null;
            _PK_DATA = "";
        }

        // ====================================================================================
        // Writing rows

        public void AddNew()
        {
            _Row = new Dictionary<string, object>();
            // The key data is reset for each row so one row's PK_DATA never carries over to the
            // next.
            _PK_DATA = "";
        }

        // value of the current row's column
        public object this[string cName]
        {
            // Reading a name not set on this row throws KeyNotFoundException.
            get { return _Row[cName]; }
            set { _Row[cName] = value; }
        }

        // the current row's key data
        public string PK_DATA
        {
            get { return _PK_DATA; }
            set { _PK_DATA = value; }
        }

        /// <summary>
        /// Appends the current row.
        /// </summary>
        public void Update()
        {
            // The dictionary itself is appended. Calling Update twice without AddNew adds one row
            // twice, and later writes show in both.
            _Rows.Add(_Row);
            _PKS.Add(_PK_DATA);
        }

        // ====================================================================================
        // Reading rows

        public object Value(int iRow, string cName)
        {
            return _Rows[iRow][cName];
        }

        public string PK(int iRow)
        {
            return _PKS[iRow];
        }
    }
}
