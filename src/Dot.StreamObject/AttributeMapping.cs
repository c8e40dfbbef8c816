using System;

namespace Dot.StreamObject
{
    /// <summary>
    /// Maps an entity property to a table column; Name is the grid column's name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class AttributeMapping : Attribute
    {
        /// <summary>
        /// MappedProperties keeps only the properties whose TableName equals that of the first
        /// mapped property it finds, so other tables' mappings are skipped.
        /// </summary>
        private string _TableName = "";
        private string _ColumnName = "";
        private string _Name = "";

        public string TableName
        {
            get { return _TableName; }
            set { _TableName = value; }
        }

        /// <summary>
        /// KeyClause matches this exactly against the primary-key names read from the table, so the
        /// spelling and case must match the schema.
        /// </summary>
        public string ColumnName
        {
            get { return _ColumnName; }
            set { _ColumnName = value; }
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
    }
}
