using System;
using System.Collections.Generic;

namespace Dot.StreamObject
{
    /// <summary>
    /// The rows of a plain SQL text, read into memory by Open() and walked with MoveNext().
    /// </summary>
    public class QueryRows
    {
        private StreamContext _Trans;
        private string _CommandText = "";
        private int _Top = 0;
        private List<object[]> _Rows = new List<object[]>();
        /// <summary>
        /// This indexes _Rows; EOF becomes true once it reaches the row count.
        /// </summary>
        private int _Position = 0;

        public QueryRows(StreamContext objTrans)
        {
            _Trans = objTrans;
        }

        public string CommandText
        {
            get { return _CommandText; }
            set { _CommandText = value; }
        }

        // max rows read, 0 = all
        public int Top
        {
            get { return _Top; }
            set { _Top = value; }
        }

        public bool EOF
        {
            get { return _Position >= _Rows.Count; }
        }

        // column of the current row; NULL reads as null
        public object this[int iColumn]
        {
            get
            {
                // Reading at EOF throws from the list indexer.
                object objValue = _Rows[_Position][iColumn];
                return objValue is DBNull ? null : objValue;
            }
        }

        public void Open()
        {
            List<string> objNames;
            // No arguments are bound, so any values must already be written into CommandText. Top
            // stops the reading; it does not change the SQL.
            _Rows = _Trans.ReadRows(_CommandText, null, _Top, out objNames);
            _Position = 0;
        }

        public void MoveNext()
        {
            _Position++;
        }

        public void Close()
        {
            // This only drops the buffered rows. ReadRows has already closed any connection it
            // opened.
            _Rows = new List<object[]>();
            _Position = 0;
        }
    }
}
