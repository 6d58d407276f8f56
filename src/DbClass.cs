/*
 * Holds one database connection, MySQL or SQLite depending on which constructor runs, and routes
 * queries through shared command and adapter helpers. Failures do not reach the caller as
 * exceptions: status records whether the open worked, and the methods that catch errors store the
 * message in ErrMess and return -1, null or an empty table. Each public method takes the
 * connection as a parameter, so the caller chooses Mysqlconn or Sqliteconn. dbfill and dbfill2
 * write a DataTable back to its source table, either through generated commands or as inserts
 * inside one transaction.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using MySql.Data.MySqlClient;

namespace POSConfig
{
    /// <summary>
    /// 数据库连接: MySQL (Mysqlconn) 或 SQLite (Sqliteconn)
    /// </summary>
    public class DbClass
    {
        /// <summary>
        /// Only one of the two connections is set, by whichever constructor ran; the other stays
        /// null.
        /// </summary>
        public MySqlConnection Mysqlconn;
        public SQLiteConnection Sqliteconn;
        /// <summary>
        /// True only after Open succeeded; a failed open leaves the connection object in place but
        /// closed.
        /// </summary>
        public bool status = false;
        /// <summary>
        /// Holds the last error message; each later failure overwrites it, and success never clears
        /// it.
        /// </summary>
        public string ErrMess = "";

        public DbClass(string server, string user, string password, string database, string charset)
        {
            // Convert Zero Datetime=True makes the MySQL connector return zero dates as
            // DateTime.MinValue instead of throwing when they are read.
            Mysqlconn = new MySqlConnection("server=" + server + ";user id=" + user + ";password=" + password
                + ";database=" + database + ";charset=" + charset + ";Convert Zero Datetime=True");
            Open(Mysqlconn);
        }

        public DbClass(string file)
        {
            Sqliteconn = new SQLiteConnection("Data Source=" + file);
            Open(Sqliteconn);
        }

        private void Open(DbConnection conn)
        {
            try
            {
                conn.Open();
                status = true;
            }
            catch (Exception ex)
            {
                ErrMess = ex.Message;
                status = false;
            }
        }

        /// <summary>
        /// A null parameters array runs the SQL with no parameters.
        /// </summary>
        private DbCommand Command(DbConnection conn, string sql, DbParameter[] parameters)
        {
            DbCommand cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            if (parameters != null) cmd.Parameters.AddRange(parameters);
            return cmd;
        }

        /// <summary>
        /// Picks the adapter from the connection's runtime type; any connection that is not MySQL
        /// is cast to SQLiteConnection.
        /// </summary>
        private DbDataAdapter Adapter(DbConnection conn, string sql)
        {
            if (conn is MySqlConnection) return new MySqlDataAdapter(sql, (MySqlConnection)conn);
            return new SQLiteDataAdapter(sql, (SQLiteConnection)conn);
        }

        /// <summary>
        /// Returns the affected row count from ExecuteNonQuery, or -1 with ErrMess set when the
        /// command throws.
        /// </summary>
        public int UpdateDB(DbConnection conn, string sql, DbParameter[] parameters)
        {
            try
            {
                using (DbCommand cmd = Command(conn, sql, parameters))
                {
                    return cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                ErrMess = ex.Message;
                return -1;
            }
        }

        public int UpdateDB(DbConnection conn, string sql)
        {
            return UpdateDB(conn, sql, null);
        }

        public int InsertDB(DbConnection conn, string sql, DbParameter[] parameters)
        {
            return UpdateDB(conn, sql, parameters);
        }

        /// <summary>
        /// table is replaced by a new DataTable before filling, so after a failure the caller gets
        /// an empty table, not its old contents; ref is needed because the reference itself
        /// changes.
        /// </summary>
        public void TableFill(DbConnection conn, string sql, ref DataTable table)
        {
            table = new DataTable();
            try
            {
                Adapter(conn, sql).Fill(table);
            }
            catch (Exception ex)
            {
                ErrMess = ex.Message;
            }
        }

        /// <summary>
        /// Returns the first column of the first row, mapping DBNull, no row and errors to null, so
        /// the readfill overloads can leave their target unchanged.
        /// </summary>
        private object ReadFirst(DbConnection conn, string sql)
        {
            try
            {
                using (DbCommand cmd = Command(conn, sql, null))
                {
                    object value = cmd.ExecuteScalar();
                    return value == DBNull.Value ? null : value;
                }
            }
            catch (Exception ex)
            {
                ErrMess = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// value keeps the caller's value when the query fails or yields no row or NULL, so callers
        /// can preload a default.
        /// </summary>
        public void readfill(DbConnection conn, ref string value, string sql)
        {
            object first = ReadFirst(conn, sql);
            if (first != null) value = first.ToString();
        }

        public void readfill(DbConnection conn, ref int value, string sql)
        {
            object first = ReadFirst(conn, sql);
            if (first != null) value = Convert.ToInt32(first);
        }

        /// <summary>
        /// Appends the first column of each result row as text; a failed query adds nothing.
        /// </summary>
        public void GetStructionInfo(DbConnection conn, string sql, ArrayList list)
        {
            DataTable table = new DataTable();
            TableFill(conn, sql, ref table);
            foreach (DataRow row in table.Rows)
            {
                list.Add(row[0].ToString());
            }
        }

        public int dbfill(DbConnection conn, string sql, DataTable table)
        {
            // Takes the word after the first " from " as the table name, skipping its 6
            // characters: "select * from items where id=1" gives "items".
            string tableName = sql.Substring(sql.ToLower().IndexOf(" from ") + 6).Trim().Split(' ')[0];
            return dbfill2(conn, sql, table, tableName);
        }

        /// <summary>
        /// 把 table 写回 sql 所读的表: 无修改时全部插入, 否则提交增删改
        /// </summary>
        public int dbfill2(DbConnection conn, string sql, DataTable table, string tableName)
        {
            try
            {
                DbDataAdapter adapter = Adapter(conn, sql);
                foreach (DataRow row in table.Rows)
                {
                    if (row.HasVersion(DataRowVersion.Proposed)) row.EndEdit();   // a grid row still in edit
                }
                // GetChanges is null when every row is Unchanged, for example after AcceptChanges;
                // then the whole table is inserted below instead.
                if (table.GetChanges() != null)
                {
                    // The command builder attaches itself to the adapter and supplies insert,
                    // update and delete commands from the select's schema, so it needs no
                    // variable.
                    if (conn is MySqlConnection) new MySqlCommandBuilder((MySqlDataAdapter)adapter);
                    else new SQLiteCommandBuilder((SQLiteDataAdapter)adapter);
                    return adapter.Update(table);
                }

                DataTable target = new DataTable();
                // Reads only the target's column schema, so the insert names just the columns
                // found both in the database table and in table.
                adapter.FillSchema(target, SchemaType.Source);
                string columns = "";
                string values = "";
                ArrayList used = new ArrayList();
                foreach (DataColumn column in target.Columns)
                {
                    if (!table.Columns.Contains(column.ColumnName)) continue;
                    // Columns are quoted with backticks and paired with @p0, @p1 in order: target
                    // id,name,price with table holding name,price gives (`name`,`price`) values
                    // (@p0,@p1).
                    columns += (used.Count > 0 ? "," : "") + "`" + column.ColumnName + "`";
                    values += (used.Count > 0 ? "," : "") + "@p" + used.Count;
                    used.Add(column.ColumnName);
                }
                int count = 0;
                // One transaction covers all the rows: if an insert throws, Commit is skipped,
                // disposing the uncommitted transaction rolls it back, and the catch returns -1.
                using (DbTransaction transaction = conn.BeginTransaction())
                using (DbCommand cmd = Command(conn, "insert into " + tableName + " (" + columns + ") values (" + values + ")", null))
                {
                    cmd.Transaction = transaction;
                    foreach (DataRow row in table.Rows)
                    {
                        // The command object is reused, so its parameters are rebuilt for each
                        // row.
                        cmd.Parameters.Clear();
                        for (int i = 0; i < used.Count; i++)
                        {
                            DbParameter parameter = cmd.CreateParameter();
                            parameter.ParameterName = "@p" + i;
                            parameter.Value = row[(string)used[i]];
                            cmd.Parameters.Add(parameter);
                        }
                        count += cmd.ExecuteNonQuery();
                    }
                    transaction.Commit();
                }
                return count;
            }
            catch (Exception ex)
            {
                ErrMess = ex.Message;
                return -1;
            }
        }
    }
}
