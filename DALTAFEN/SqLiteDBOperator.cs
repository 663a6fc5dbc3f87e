/*
 * Builds SQL text for SQLite from table and column names plus values and runs it on one connection
 * held in a field. Values go in as @p0, @p1, … parameters, while names, operators and the WHERE
 * values of the filtered ReadTable are concatenated into the text. Every statement, including
 * inserts, deletes and schema changes, runs through ExecuteQuery and returns a reader.
 * Transactions are explicit: BeginTransaction stores one, and CommitTransaction or
 * RollBackTransaction ends and clears it.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;

namespace DALTAFEN
{
    /// <summary>
    /// Thin wrapper over one SQLiteConnection. It keeps the last command and reader in fields so
    /// CloseConnection can cancel and close them; each new query closes the last reader and
    /// replaces both.
    /// </summary>
    class SqLiteDBOperator
    {
        public SqLiteDBOperator()
        {
            m_dbConnection = null;
        }

        public static void Log(string s)
        {
        }

        #region -Operator
        /// <summary>
        /// Runs the SQL as given, with no parameters. Errors are passed to Log and thrown on.
        /// </summary>
        public SQLiteDataReader ExecuteQuery(string queryString)
        {
            try
            {
                // This close is what ends a reader a caller may still be holding, such as the
                // column-count reader InsertValues opens just before its insert.
                m_dbDataReader?.Close();
                m_dbCommand = m_dbConnection.CreateCommand();
                m_dbCommand.CommandText = queryString;
                // ExecuteReader also runs statements that return no rows, such as DELETE, INSERT
                // and ALTER, so every helper below goes through here.
                m_dbDataReader = m_dbCommand.ExecuteReader();
            }
            catch (Exception ex)
            {
                Log(ex.Message);
                throw;
            }
            return m_dbDataReader;
        }

        private SQLiteDataReader ExecuteQuery(string queryString, string[] values)
        {
            try
            {
                m_dbDataReader?.Close();
                m_dbCommand = m_dbConnection.CreateCommand();
                m_dbCommand.CommandText = queryString;
                for (int i = 0; i < values.Length; ++i)
                {
                    // Null becomes empty text, so a null struct field is stored as "" rather than
                    // NULL. For {"1", null} the command gets @p0 = "1" and @p1 = "".
                    m_dbCommand.Parameters.AddWithValue("@p" + i, values[i] ?? "");
                }
                m_dbDataReader = m_dbCommand.ExecuteReader();
            }
            catch (Exception ex)
            {
                Log(ex.Message);
                throw;
            }
            return m_dbDataReader;
        }

        /// <summary>
        /// Does not close an earlier connection; RWDaltaFen calls CloseConnection first.
        /// </summary>
        public bool OpenConnection(string connectionString)
        {
            try
            {
                m_dbConnection = new SQLiteConnection(connectionString);
                m_dbConnection.Open();
            }
            catch (Exception ex)
            {
                Log(ex.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Each field is nulled after use, so a second call does nothing.
        /// </summary>
        public void CloseConnection()
        {
            if (m_dbCommand != null)
            {
                m_dbCommand.Cancel();
            }
            m_dbCommand = null;

            if (m_dbDataReader != null)
            {
                m_dbDataReader.Close();
            }
            m_dbDataReader = null;

            if (m_dbConnection != null)
            {
                m_dbConnection.Close();
            }
            m_dbConnection = null;
        }

        public bool BeginTransaction()
        {
            // Returns false when no connection has been opened; callers here ignore the result.
            if (m_dbConnection == null)
            {
                return false;
            }

            m_dbTransaction = m_dbConnection.BeginTransaction();

            return true;
        }

        public void CommitTransaction()
        {
            if (m_dbConnection == null)
            {
                return;
            }

            // Requires a transaction from BeginTransaction. Disposing and clearing it lets the
            // next BeginTransaction start a new one.
            m_dbTransaction.Commit();
            m_dbTransaction.Dispose();
            m_dbTransaction = null;
        }

        public void RollBackTransaction()
        {
            if (m_dbConnection == null)
            {
                return;
            }

            // Same requirement as CommitTransaction: a transaction must be open.
            m_dbTransaction.Rollback();
            m_dbTransaction.Dispose();
            m_dbTransaction = null;
        }

        public bool IsTableExist(string table)
        {
            string queryString;
            try
            {
                m_dbCommand = m_dbConnection.CreateCommand();
                // The name is passed as a parameter, and only entries of type table count. An
                // exception while building the command gives false, while one from ExecuteScalar
                // reaches the caller.
                queryString = "SELECT COUNT(*) FROM sqlite_master where type='table' and name=@table;";
                m_dbCommand.CommandText = queryString;
                m_dbCommand.Parameters.AddWithValue("@table", table ?? "");
            }
            catch (Exception ex)
            {
                Log(ex.Data.ToString());
                return false;
            }

            if (Convert.ToInt32(m_dbCommand.ExecuteScalar()) != 0)
            {
                return true;
            }
            return false;
        }

        public bool IsColumnExist(string table, string column)
        {
            string queryString;
            try
            {
                m_dbCommand = m_dbConnection.CreateCommand();
                // LIKE with % on both sides finds the name anywhere in the stored CREATE statement
                // and ignores ASCII case, so asking for "Name" on a table with a ModelName column
                // returns true.
                queryString = "select count(*) from sqlite_master where name = @table and sql like @column;";
                m_dbCommand.CommandText = queryString;
                m_dbCommand.Parameters.AddWithValue("@table", table ?? "");
                m_dbCommand.Parameters.AddWithValue("@column", "%" + column + "%");
            }
            catch (Exception ex)
            {
                Log(ex.ToString());
                return false;
            }

            if (Convert.ToInt32(m_dbCommand.ExecuteScalar()) != 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// InsertValues uses this only to learn the column count.
        /// </summary>
        public SQLiteDataReader ReadFullTable(string tableName)
        {
            string queryString = "SELECT * FROM " + tableName;
            return ExecuteQuery(queryString);
        }

        public SQLiteDataReader InsertValues(string tableName,
                                        string[] values)
        {
            // Values are inserted by position, so their count must equal the table's column count.
            // For four values the text becomes INSERT INTO T VALUES (@p0, @p1, @p2, @p3 ).
            int fieldCount = ReadFullTable(tableName).FieldCount;
            if (values.Length != fieldCount)
            {
                throw new SQLiteException("values.Length!=fieldCount");
            }

            string queryString = "INSERT INTO " + tableName
                                        + " VALUES (@p0";
            for (int i = 1; i < values.Length; ++i)
            {
                queryString += ", @p" + i;
            }
            queryString += " )";

            return ExecuteQuery(queryString, values);
        }

        public SQLiteDataReader UpdateValues(string tableName,
                                    string[] colNames, string[] colValues,
                                    string key, string value, string operation = "=")
        {
            if (colNames.Length != colValues.Length)
            {
                throw new SQLiteException("colNames.Length!=colValues.Length");
            }

            string queryString = "UPDATE " + tableName + " SET "
                                + colNames[0] + "=@p0";
            for (int i = 1; i < colValues.Length; ++i)
            {
                queryString += ", " + colNames[i]
                                + "=@p" + i;
            }

            // The key's value takes the placeholder after the last column: colNames {a, b} with
            // key id give UPDATE T SET a=@p0, b=@p1 WHERE id=@p2. The operation is pasted in
            // between as given.
            queryString += " WHERE " + key + operation
                            + "@p" + colValues.Length;

            string[] values = new string[colValues.Length + 1];
            colValues.CopyTo(values, 0);
            values[colValues.Length] = value;

            return ExecuteQuery(queryString, values);
        }

        public SQLiteDataReader DeleteValues(string tableName)
        {
            // There is no WHERE clause, so every row is deleted; the Write methods call this
            // before reinserting.
            string queryString = "DELETE FROM " + tableName;
            return ExecuteQuery(queryString);
        }

        public SQLiteDataReader DeleteValuesOR(string tableName,
                                                string[] colNames, string[] colValues,
                                                string[] operations)
        {
            if ((colNames.Length != colValues.Length)
                || (operations.Length != colNames.Length)
                || (operations.Length != colValues.Length))
            {
                throw new SQLiteException("colNames.Length!=colValues.Length || operations.Length!=colNames.Length || operations.Length!=colValues.Length");
            }

            // Names {a, b} with operations {"=", "<"} give DELETE FROM T WHERE a=@p0 OR b<@p1.
            // Empty arrays throw on index 0.
            string queryString = "DELETE FROM " + tableName + " WHERE "
                                    + colNames[0] + operations[0] + "@p0";
            for (int i = 1; i < colValues.Length; ++i)
            {
                queryString += " OR " + colNames[i] + operations[i] + "@p" + i;
            }
            return ExecuteQuery(queryString, colValues);
        }

        public SQLiteDataReader DeleteValuesAND(string tableName,
                                                string[] colNames, string[] colValues,
                                                string[] operations)
        {
            if ((colNames.Length != colValues.Length)
                || (operations.Length != colNames.Length)
                || (operations.Length != colValues.Length))
            {
                throw new SQLiteException("colNames.Length!=colValues.Length || operations.Length!=colNames.Length || operations.Length!=colValues.Length");
            }

            // Built the same way as DeleteValuesOR but joined with AND, so a row is removed only
            // when every condition holds.
            string queryString = "DELETE FROM " + tableName + " WHERE " + colNames[0] + operations[0] + "@p0";
            for (int i = 1; i < colValues.Length; ++i)
            {
                queryString += " AND " + colNames[i] + operations[i] + "@p" + i;
            }
            return ExecuteQuery(queryString, colValues);
        }

        public SQLiteDataReader CreateTable(string tableName, string[] colNames, string[] colTypes)
        {
            // IF NOT EXISTS leaves an existing table untouched even if its columns differ.
            // colTypes is paired with colNames by index.
            string queryString = "CREATE TABLE IF NOT EXISTS " + tableName + "( " + colNames[0] + " " + colTypes[0];
            for (int i = 1; i < colNames.Length; ++i)
            {
                queryString += ", " + colNames[i] + " " + colTypes[i];
            }
            queryString += "  ) ";

            return ExecuteQuery(queryString);
        }

        public SQLiteDataReader CreateColumn(string tableName, string colName, string colType)
        {
            // SQLite appends the added column after all existing ones, which fixes its place in
            // positional inserts.
            string queryString = "ALTER TABLE " + tableName + " ADD " + colName + " " + colType;

            return ExecuteQuery(queryString);
        }

        public SQLiteDataReader ReadTable(string tableName, string[] items)
        {
            string queryString = "SELECT ";
            // Each name is wrapped in double quotes, SQLite's identifier quoting, so keywords can
            // be selected: {"Code", "Index"} gives SELECT "Code", "Index" FROM T.
            queryString += "\"" + items[0] + "\"";
            for (int i = 1; i < items.Length; ++i)
            {
                queryString += ", \"" + items[i] + "\"";
            }
            queryString += " FROM " + tableName;
            return ExecuteQuery(queryString);
        }

        public SQLiteDataReader ReadTable(string tableName, string[] items,
                                    string[] colNames, string[] operations,
                                    string[] colValues)
        {
            // Unlike the overload above, names are not quoted and colValues are pasted as they
            // are, so a text value must carry its own single quotes. For example, colValues
            // {"'x'"} gives WHERE a = 'x'.
            string queryString = "SELECT " + items[0];
            for (int i = 1; i < items.Length; ++i)
            {
                queryString += ", " + items[i];
            }
            queryString += " FROM " + tableName + " WHERE "
                            + colNames[0] + " " + operations[0] + " " + colValues[0];
            for (int i = 1; i < colNames.Length; ++i)
            {
                queryString += " AND " + colNames[i] + " " + operations[i] + " "
                                + colValues[i] + " ";
            }
            return ExecuteQuery(queryString);
        }
        #endregion

        #region -Data members

        private SQLiteConnection    m_dbConnection;
        /// <summary>
        /// Replaced by every query and by the two existence checks; CloseConnection cancels
        /// whichever command was set last.
        /// </summary>
        private SQLiteCommand       m_dbCommand;
        private SQLiteDataReader    m_dbDataReader;
        /// <summary>
        /// Set by BeginTransaction and cleared by CommitTransaction or RollBackTransaction; only
        /// one transaction is tracked at a time.
        /// </summary>
        private SQLiteTransaction   m_dbTransaction;
        #endregion
    }
}
