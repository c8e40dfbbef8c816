using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Reflection;
using Mono.Data.Sqlite;

namespace Dot.StreamObject
{
    /// <summary>
    /// The data layer over SQLite. Writeable: one connection and one transaction for all work;
    /// else every call opens a connection, reads into memory and closes (no lock is held).
    /// </summary>
    public class StreamContext
    {
        /// <summary>
        /// Dates are written as text in this form and parsed back with ParseExact in the same form,
        /// so fractional seconds are dropped on write and stored text in any other form fails to
        /// parse on read.
        /// </summary>
        private const string DATE_FORMAT = "yyyy-MM-dd HH:mm:ss";

        private string _ConnectionString = "";
        private bool _Writeable = false;
        private SqliteConnection _Connection;
        private SqliteTransaction _Transaction;
        /// <summary>
        /// Keyed by the table name exactly as passed in; entries are never removed, so a key
        /// changed in the schema while this context lives is not seen.
        /// </summary>
        private Dictionary<string, List<string>> _PrimaryKeys = new Dictionary<string, List<string>>();

        public StreamContext(string cDbName)
        {
            // If the name is absent from the application configuration, the ConnectionStrings
            // indexer returns null and this line throws; no connection is opened here.
            _ConnectionString = ConfigurationManager.ConnectionStrings[cDbName].ConnectionString;
        }

        public bool Writeable
        {
            get { return _Writeable; }
            set
            {
                // Turning on opens one connection and starts a transaction that every later
                // command joins; setting true again while already on does nothing.
                if (value && !_Writeable)
                {
                    _Connection = new SqliteConnection(_ConnectionString);
                    _Connection.Open();
                    _Transaction = _Connection.BeginTransaction();
                    _Writeable = true;
                }
                else if (!value && _Writeable)
                {
                    // Turning off goes through Close, so work not yet committed is rolled back.
                    Close();
                }
            }
        }

        // ====================================================================================
        // Transaction

        public void Commit()
        {
            // Does nothing unless Writeable; after committing, a new transaction begins at once so
            // later commands on the shared connection still run inside one.
            if (_Transaction != null)
            {
                _Transaction.Commit();
                _Transaction = _Connection.BeginTransaction();
            }
        }

        public void RollBack()
        {
            if (_Transaction != null)
            {
                // Undoes everything since the last Commit or RollBack, then begins a fresh
                // transaction so the connection stays usable for further writes.
                _Transaction.Rollback();
                _Transaction = _Connection.BeginTransaction();
            }
        }

        /// <summary>
        /// Rolls back what is uncommitted and closes the connection.
        /// </summary>
        public void Close()
        {
            // The finally block clears the fields and closes the connection even when Rollback
            // throws, leaving the context non-writeable; a second Close does nothing harmful
            // because each step checks for null.
            try
            {
                if (_Transaction != null)
                {
                    _Transaction.Rollback();
                    _Transaction.Dispose();
                }
            }
            finally
            {
                _Transaction = null;
                if (_Connection != null)
                {
                    _Connection.Close();
                    _Connection.Dispose();
                    _Connection = null;
                }
                _Writeable = false;
            }
        }

        // ====================================================================================
        // Entities

        public List<EntityObject> RetrieveEntitys(CriteriaRetrieve objCriteria)
        {
            string cTableName;
            // The same property list builds the SELECT column list and drives Fill, which matches
            // row values to properties by position.
            List<PropertyInfo> objProperties = MappedProperties(objCriteria.EntityType, out cTableName);

            List<object> objArgs = new List<object>();
            // The criteria appends WHERE, ORDER BY and LIMIT, and its values land in objArgs as
            // @p0 upwards, in the order the condition terms were added.
            string cSQL = "SELECT " + ColumnList(objProperties) + " FROM " + QuoteName(cTableName) + objCriteria.ToSql(objArgs);

            List<string> objNames;
            // The row limit is 0 here because any limit is already in the LIMIT clause from the
            // criteria.
            List<object[]> objRows = ReadRows(cSQL, objArgs, 0, out objNames);

            List<EntityObject> objList = new List<EntityObject>();
            foreach (object[] objRow in objRows)
            {
                // The entity type needs a public parameterless constructor and must derive from
                // EntityObject, or creating the instance or the cast throws.
                EntityObject objEntity = (EntityObject)Activator.CreateInstance(objCriteria.EntityType);
                Fill(objEntity, objProperties, objRow);
                objList.Add(objEntity);
            }
            return objList;
        }

        public List<T> RetrieveEntitys<T>(CriteriaRetrieve objCriteria) where T : EntityObject, new()
        {
            List<T> objList = new List<T>();
            foreach (EntityObject objEntity in RetrieveEntitys(objCriteria))
            {
                // The criteria's entity type must be T or derive from it, or this cast throws
                // InvalidCastException.
                objList.Add((T)objEntity);
            }
            return objList;
        }

        /// <summary>
        /// The first entity of the criteria, or null.
        /// </summary>
        public EntityObject RetrieveEntity(CriteriaRetrieve objCriteria)
        {
            // All matching rows are read and only the first is kept; setting Top to 1 on the
            // criteria limits the read to one row.
            List<EntityObject> objList = RetrieveEntitys(objCriteria);
            return objList.Count > 0 ? objList[0] : null;
        }

        /// <summary>
        /// Reads the entity by its key values; Verified tells whether it was found.
        /// </summary>
        public void RetrieveEntity(EntityObject objEntity)
        {
            string cTableName;
            List<PropertyInfo> objProperties = MappedProperties(objEntity.GetType(), out cTableName);

            List<object> objArgs = new List<object>();
            // Only key columns go into the WHERE clause, with values read from the entity's own
            // properties, so those must be set before the call.
            string cSQL = "SELECT " + ColumnList(objProperties) + " FROM " + QuoteName(cTableName)
                + " WHERE " + KeyClause(objEntity, objProperties, cTableName, objArgs);

            List<string> objNames;
            // At most one row is read, even if the key matches more.
            List<object[]> objRows = ReadRows(cSQL, objArgs, 1, out objNames);
            if (objRows.Count > 0)
            {
                Fill(objEntity, objProperties, objRows[0]);
            }
            else
            {
                // When no row is found, the property values stay as they were and only Verified is
                // cleared, so a later SaveChanges will INSERT.
                objEntity.Verified = false;
            }
        }

        /// <summary>
        /// UPDATE by key when Verified, else INSERT; then Verified.
        /// </summary>
        public void SaveChanges(EntityObject objEntity)
        {
            string cTableName;
            List<PropertyInfo> objProperties = MappedProperties(objEntity.GetType(), out cTableName);
            List<object> objArgs = new List<object>();
            string cSQL;

            // Verified alone chooses between UPDATE and INSERT, so an entity built in code and
            // never read must keep Verified false to be inserted.
            if (objEntity.Verified)
            {
                List<string> objKeys = PrimaryKeys(cTableName);
                List<string> objSets = new List<string>();
                foreach (PropertyInfo objProperty in objProperties)
                {
                    string cColumn = Mapping(objProperty).ColumnName;
                    // Key columns stay out of SET and appear only in WHERE, and parameter numbers
                    // continue across both. With key K and columns K, A, B this gives SET "A" =
                    // @p0, "B" = @p1 WHERE "K" = @p2.
                    if (!objKeys.Contains(cColumn))
                    {
                        objSets.Add(QuoteName(cColumn) + " = @p" + objArgs.Count);
                        objArgs.Add(objProperty.GetValue(objEntity, null));
                    }
                }
                cSQL = "UPDATE " + QuoteName(cTableName) + " SET " + string.Join(", ", objSets)
                    + " WHERE " + KeyClause(objEntity, objProperties, cTableName, objArgs);
            }
            else
            {
                List<string> objValues = new List<string>();
                foreach (PropertyInfo objProperty in objProperties)
                {
                    objValues.Add("@p" + objArgs.Count);
                    objArgs.Add(objProperty.GetValue(objEntity, null));
                }
                // The INSERT lists every mapped column, keys included, with @p names in the same
                // order as the columns.
                cSQL = "INSERT INTO " + QuoteName(cTableName) + " (" + ColumnList(objProperties) + ") VALUES (" + string.Join(", ", objValues) + ")";
            }
            Execute(cSQL, objArgs.ToArray());
            // Verified is set even when an UPDATE changed no rows, because the count returned by
            // Execute is not checked.
            objEntity.Verified = true;
        }

        /// <summary>
        /// DELETE by key.
        /// </summary>
        public void DeleteEntity(EntityObject objEntity)
        {
            string cTableName;
            List<PropertyInfo> objProperties = MappedProperties(objEntity.GetType(), out cTableName);
            List<object> objArgs = new List<object>();
            // Verified keeps its value after the delete.
            string cSQL = "DELETE FROM " + QuoteName(cTableName) + " WHERE " + KeyClause(objEntity, objProperties, cTableName, objArgs);
            Execute(cSQL, objArgs.ToArray());
        }

        // ====================================================================================
        // Plain SQL (framework tables)

        /// <summary>
        /// The rows of a query, every value as an invariant string ("" for NULL).
        /// </summary>
        public List<Dictionary<string, string>> Select(string cSQL, params object[] objArgs)
        {
            List<string> objNames;
            // Arguments are named @p0 upwards by their position in objArgs, so the SQL text must
            // use those names.
            List<object[]> objRows = ReadRows(cSQL, objArgs, 0, out objNames);

            List<Dictionary<string, string>> objList = new List<Dictionary<string, string>>();
            foreach (object[] objRow in objRows)
            {
                Dictionary<string, string> objItem = new Dictionary<string, string>();
                for (int i = 0; i < objNames.Count; i++)
                {
                    // The keys are the reader's column names; when two columns share a name, the
                    // later one overwrites the earlier.
                    objItem[objNames[i]] = ToText(objRow[i]);
                }
                objList.Add(objItem);
            }
            return objList;
        }

        /// <summary>
        /// A non-query; returns the rows changed.
        /// </summary>
        public int Execute(string cSQL, params object[] objArgs)
        {
            // When Writeable, the command joins the shared transaction and lasts only if Commit is
            // called. Otherwise it runs on its own connection, which is disposed at the end of the
            // using block.
            if (_Writeable)
            {
                using (SqliteCommand objCommand = NewCommand(_Connection, cSQL, objArgs))
                {
                    return objCommand.ExecuteNonQuery();
                }
            }
            using (SqliteConnection objConnection = new SqliteConnection(_ConnectionString))
            {
                objConnection.Open();
                using (SqliteCommand objCommand = NewCommand(objConnection, cSQL, objArgs))
                {
                    return objCommand.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// The table's primary-key columns in order (cached per table).
        /// </summary>
        public List<string> PrimaryKeys(string cTableName)
        {
            List<string> objKeys;
            if (_PrimaryKeys.TryGetValue(cTableName, out objKeys))
            {
                return objKeys;
            }

            List<string> objNames;
            List<object[]> objRows = ReadRows("PRAGMA table_info(\"" + cTableName.Replace("\"", "\"\"") + "\")", null, 0, out objNames);
            int iName = objNames.IndexOf("name");
            int iPk = objNames.IndexOf("pk");

            SortedList<int, string> objSorted = new SortedList<int, string>();
            foreach (object[] objRow in objRows)
            {
                // Sorting by pk puts a composite key in declared order, for example B with pk 1
                // and A with pk 2 give [B, A]; a table with no declared primary key yields an
                // empty list.
                int iOrder = Convert.ToInt32(objRow[iPk], CultureInfo.InvariantCulture);
                if (iOrder > 0)
                {
                    objSorted.Add(iOrder, Convert.ToString(objRow[iName], CultureInfo.InvariantCulture));
                }
            }
            objKeys = new List<string>(objSorted.Values);
            _PrimaryKeys[cTableName] = objKeys;
            return objKeys;
        }

        /// <summary>
        /// A quoted identifier: each dot-separated part in "..." with " doubled.
        /// </summary>
        public static string QuoteName(string cName)
        {
            // Each dot-separated part is quoted on its own, so main.T becomes "main"."T". A name
            // is always split at its dots, and null gives an empty quoted name.
            string[] objParts = (cName ?? "").Split('.');
            for (int i = 0; i < objParts.Length; i++)
            {
                objParts[i] = "\"" + objParts[i].Replace("\"", "\"\"") + "\"";
            }
            return string.Join(".", objParts);
        }

        // ====================================================================================
        // Internals

        /// <summary>
        /// Runs a query and reads at most iTop rows (0 = all) into memory; NULL stays DBNull.
        /// </summary>
        internal List<object[]> ReadRows(string cSQL, IList<object> objArgs, int iTop, out List<string> objNames)
        {
            // On the writeable connection, reads see the shared transaction's uncommitted changes;
            // otherwise a fresh connection is opened and then closed once all rows are in memory.
            if (_Writeable)
            {
                return ReadRows(_Connection, cSQL, objArgs, iTop, out objNames);
            }
            using (SqliteConnection objConnection = new SqliteConnection(_ConnectionString))
            {
                objConnection.Open();
                return ReadRows(objConnection, cSQL, objArgs, iTop, out objNames);
            }
        }

        private List<object[]> ReadRows(SqliteConnection objConnection, string cSQL, IList<object> objArgs, int iTop, out List<string> objNames)
        {
            List<object[]> objRows = new List<object[]>();
            objNames = new List<string>();
            using (SqliteCommand objCommand = NewCommand(objConnection, cSQL, objArgs))
            using (SqliteDataReader objReader = objCommand.ExecuteReader())
            {
                for (int i = 0; i < objReader.FieldCount; i++)
                {
                    objNames.Add(objReader.GetName(i));
                }
                // The limit is checked before Read, so with iTop 1 the reader advances once and
                // fetches no further row.
                while ((iTop <= 0 || objRows.Count < iTop) && objReader.Read())
                {
                    object[] objRow = new object[objReader.FieldCount];
                    for (int i = 0; i < objRow.Length; i++)
                    {
                        // NULL is kept as DBNull.Value rather than null, which is what QueryRows
                        // and FromDbValue test for.
                        objRow[i] = objReader.IsDBNull(i) ? DBNull.Value : objReader.GetValue(i);
                    }
                    objRows.Add(objRow);
                }
            }
            return objRows;
        }

        private SqliteCommand NewCommand(SqliteConnection objConnection, string cSQL, IList<object> objArgs)
        {
            SqliteCommand objCommand = new SqliteCommand(cSQL, objConnection);
            // The transaction is attached only on the shared connection; commands on short-lived
            // connections run in SQLite's autocommit mode.
            if (_Writeable && objConnection == _Connection)
            {
                objCommand.Transaction = _Transaction;
            }
            if (objArgs != null)
            {
                for (int i = 0; i < objArgs.Count; i++)
                {
                    // The names @p0, @p1, ... match the text callers build with "@p" +
                    // objArgs.Count just before each Add, so list order and SQL text must stay in
                    // step.
                    objCommand.Parameters.Add(new SqliteParameter("@p" + i, ToDbValue(objArgs[i])));
                }
            }
            return objCommand;
        }

        /// <summary>
        /// A value as stored: DateTime as text (MinValue as NULL), decimal as REAL.
        /// </summary>
        private static object ToDbValue(object objValue)
        {
            if (objValue == null)
            {
                return DBNull.Value;
            }
            if (objValue is DateTime)
            {
                DateTime objDate = (DateTime)objValue;
                // MinValue is the default of an unset DateTime property and is written as NULL;
                // FromDbValue reads NULL back as MinValue.
                if (objDate == DateTime.MinValue)
                {
                    return DBNull.Value;
                }
                return objDate.ToString(DATE_FORMAT, CultureInfo.InvariantCulture);
            }
            if (objValue is decimal)
            {
                // Decimals are stored as double, so a value with more significant digits than a
                // double holds is read back rounded.
                return Convert.ToDouble((decimal)objValue);
            }
            return objValue;
        }

        /// <summary>
        /// A value as an SQL literal, stored as ToDbValue stores it: text quoted, NULL, or an invariant number.
        /// </summary>
        internal static string Literal(object objValue)
        {
            object objDbValue = ToDbValue(objValue);
            if (objDbValue is string)
            {
                // Single quotes inside text are doubled, so it's becomes 'it''s'; dates arrive
                // here already as text and are quoted the same way.
                return "'" + ((string)objDbValue).Replace("'", "''") + "'";
            }
            // Numbers use invariant formatting, so a decimal comma never appears in the SQL text.
            return objDbValue is DBNull ? "NULL" : Convert.ToString(objDbValue, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A stored value as the property's type.
        /// </summary>
        private static object FromDbValue(object objValue, Type objType)
        {
            // By property type, NULL reads as 0, 0m, DateTime.MinValue or an empty string.
            bool bNull = objValue is DBNull;
            if (objType == typeof(int))
            {
                return bNull ? 0 : Convert.ToInt32(objValue, CultureInfo.InvariantCulture);
            }
            if (objType == typeof(decimal))
            {
                return bNull ? 0m : Convert.ToDecimal(objValue, CultureInfo.InvariantCulture);
            }
            if (objType == typeof(DateTime))
            {
                // A DateTime column must hold text in DATE_FORMAT; a value stored as a number
                // makes the string cast throw.
                return bNull ? DateTime.MinValue : DateTime.ParseExact((string)objValue, DATE_FORMAT, CultureInfo.InvariantCulture);
            }
            // A property of any other type receives the value as invariant text.
            return ToText(objValue);
        }

        /// <summary>
        /// A stored value as an invariant string ("" for NULL).
        /// </summary>
        private static string ToText(object objValue)
        {
            return objValue is DBNull ? "" : Convert.ToString(objValue, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The mapped properties of an entity type: those of the table of its first [AttributeMapping].
        /// </summary>
        private static List<PropertyInfo> MappedProperties(Type objType, out string cTableName)
        {
            cTableName = "";
            List<PropertyInfo> objList = new List<PropertyInfo>();
            // The order returned by GetProperties sets the column order. The table comes from the
            // first mapped property found, and properties mapped to any other table are skipped.
            foreach (PropertyInfo objProperty in objType.GetProperties())
            {
                AttributeMapping objMapping = Mapping(objProperty);
                if (objMapping == null)
                {
                    continue;
                }
                if (cTableName == "")
                {
                    cTableName = objMapping.TableName;
                }
                if (objMapping.TableName == cTableName)
                {
                    objList.Add(objProperty);
                }
            }
            return objList;
        }

        // the quoted columns of the properties, comma-separated
        private static string ColumnList(List<PropertyInfo> objProperties)
        {
            List<string> objColumns = new List<string>();
            foreach (PropertyInfo objProperty in objProperties)
            {
                objColumns.Add(QuoteName(Mapping(objProperty).ColumnName));
            }
            return string.Join(", ", objColumns);
        }

        private static AttributeMapping Mapping(PropertyInfo objProperty)
        {
            // Passing true means an attribute declared on an inherited property is also found.
            return (AttributeMapping)Attribute.GetCustomAttribute(objProperty, typeof(AttributeMapping), true);
        }

        private static void Fill(EntityObject objEntity, List<PropertyInfo> objProperties, object[] objRow)
        {
            for (int i = 0; i < objProperties.Count; i++)
            {
                // Values are matched to properties by index, which relies on the SELECT having
                // listed the columns in this same order.
                objProperties[i].SetValue(objEntity, FromDbValue(objRow[i], objProperties[i].PropertyType), null);
            }
            // Verified marks the entity as coming from a stored row, so SaveChanges on it will
            // UPDATE.
            objEntity.Verified = true;
        }

        /// <summary>
        /// "key1 = @pN AND key2 = @pM" from the table's primary key and the entity's values.
        /// </summary>
        private string KeyClause(EntityObject objEntity, List<PropertyInfo> objProperties, string cTableName, List<object> objArgs)
        {
            List<string> objParts = new List<string>();
            foreach (string cKey in PrimaryKeys(cTableName))
            {
                PropertyInfo objKeyProperty = objProperties.Find(objProperty => Mapping(objProperty).ColumnName == cKey);
                objParts.Add(QuoteName(cKey) + " = @p" + objArgs.Count);
                objArgs.Add(objKeyProperty.GetValue(objEntity, null));
            }
            return string.Join(" AND ", objParts);
        }
    }
}
