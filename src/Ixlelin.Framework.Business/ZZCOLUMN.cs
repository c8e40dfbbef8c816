namespace Ixlelin.Framework.Business
{
    /// <summary>
    /// Facts about a table's column: whether it is in the table's primary key.
    /// </summary>
    public class ZZCOLUMN : BLogic
    {
        private bool _PK_COLUMN_BIT = false;

        public bool PK_COLUMN_BIT
        {
            get { return _PK_COLUMN_BIT; }
            set { _PK_COLUMN_BIT = value; }
        }

        public void getDefault(string cTableName, string cColumnName)
        {
            // Trans must be set first. The result is true only when cColumnName is among the
            // table's primary-key columns.
            PK_COLUMN_BIT = Trans.PrimaryKeys(cTableName).Contains(cColumnName);
        }
    }
}
