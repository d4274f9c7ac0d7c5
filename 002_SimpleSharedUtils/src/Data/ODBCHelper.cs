/*
 * Reads table names, column names, distinct column values and whole tables from a data source over
 * either ODBC or OLE DB, and lists the machine's DSN names. The provider is chosen once in the
 * constructor and kept in m_isOleDb. The private Connection, Command, DataAdapter and
 * CommandBuilder properties read that flag to build matching provider objects, so the public
 * methods work only with the DbConnection-family base types. Most methods open a fresh connection
 * and close it before returning. GetDataTableKeepOpen is the exception: it keeps its connection
 * and adapter in fields, and UpdateDataTable and CloseConnection must follow it on the same
 * instance.
 */
using System;
using System.Collections.Generic;
using ODBCMngr;
using System.Data;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Data.Common;

namespace SimpleShared.Utils.Data
{
    public class ODBCHelper
    {
        /// <summary>
        /// Passed unchanged to every connection this class creates, including the test connections
        /// opened in IsOleDb.
        /// </summary>
        private string sConnectionString;
        /// <summary>
        /// Read only by IsOleDb, to choose the provider.
        /// </summary>
        private EConnectionType connectionType;

        private bool m_isOleDb; //Так как Odbc и OleDb различаются только интерфейсами, 
        //но имеют свои классы для каждого этого интерфейса, то по-этому nextime используем переменную

        private DbConnection dbcConn;
        /// <summary>
        /// Set only by GetDataTableKeepOpen, together with dbcConn. It holds the select and update
        /// commands that UpdateDataTable runs on that still-open connection.
        /// </summary>
        private DbDataAdapter ddaAdapter;


        /// <summary>
        /// Both fields must be assigned before IsOleDb runs, since it reads them. For a Custom
        /// connection type IsOleDb opens real connections, so a string that neither provider can
        /// open makes the constructor throw.
        /// </summary>
        public ODBCHelper(string sConnectionString, EConnectionType connectionType)
        {
            this.sConnectionString = sConnectionString;
            this.connectionType = connectionType;
            m_isOleDb = IsOleDb();
        }

        /// <summary>
        /// Returns table names first, then view names, from the provider's schema collections. The
        /// connection opened here is closed in the finally block, even when a schema call throws.
        /// </summary>
        public List<string> GetTableList()
        {
            List<string> tables = new List<string>();
            DbConnection conn = Connection;
            try
            {
                conn.Open();

                DataRow[] drTables = null;
                DataTable dtTable = conn.GetSchema("Tables");
                // When DataSource equals EXCEL in any letter case, every Tables row is taken with
                // no TABLE_TYPE filter. Otherwise only rows typed TABLE or VIEW are kept, sorted
                // by name.
                if (conn.DataSource.ToUpper() == "EXCEL")//Если файл Excel, то выбираем все данные
                    drTables = dtTable.Select("", "TABLE_NAME", DataViewRowState.CurrentRows);
                else
                    drTables = dtTable.Select("TABLE_TYPE='TABLE' or TABLE_TYPE='VIEW'", "TABLE_NAME", DataViewRowState.CurrentRows);

                // Any failure while reading or filtering the Views collection, for example on a
                // provider that has no such collection, sends control to the catch block, which
                // returns the table names alone.
                try
                {
                    DataRow[] drViews = null;
                    DataTable dtView = conn.GetSchema("Views");
                    // For a data source whose name contains .MDB, every view row is taken
                    // unfiltered.
                    if (conn.DataSource.ToUpper().Contains(".MDB"))
                        drViews = dtView.Select("", "TABLE_NAME", DataViewRowState.CurrentRows);
                    else
                        drViews = dtView.Select("TABLE_TYPE='TABLE' or TABLE_TYPE='VIEW'", "TABLE_NAME", DataViewRowState.CurrentRows);


                    // Tables come first, then views, each sorted by TABLE_NAME. A view the table
                    // filter already admitted is not added again. With 3 tables and 2 views, i
                    // runs from 0 to 4, and i = 3 reads drViews[0].
                    for (int i = 0; i < (drTables.Length + drViews.Length); i++)
                    {
                        if (i >= drTables.Length)
                        {
                            // Only view names are checked against the list; table rows are added
                            // even when a name repeats.
                            if (!tables.Contains(Convert.ToString(drViews[i - drTables.Length]["TABLE_NAME"])))
                                tables.Add(Convert.ToString(drViews[i - drTables.Length]["TABLE_NAME"]));
                        }
                        else
                            tables.Add(Convert.ToString(drTables[i]["TABLE_NAME"]));
                    }
                }
                catch
                {
                    for (int i = 0; i < (drTables.Length); i++)
                    {
                        tables.Add(Convert.ToString(drTables[i]["TABLE_NAME"]));
                    }
                }
            }
            finally
            {
                // Connection always returns a new object, so conn is not null here. Close is also
                // reached when Open itself threw.
                if (conn != null) conn.Close();
            }
            return tables;
        }

        /// <summary>
        /// Fills a new DataTable with every row and column of the named table. Fill runs on a
        /// connection that is already open, which it leaves open, so the finally block closes it.
        /// </summary>
        public DataTable GetDataTable(string sTableName)
        {
            DbConnection conn = Connection;
            DataTable table = new DataTable();

            try
            {
                DbDataAdapter da = DataAdapter;
                DbCommand cmd = Command;
                cmd.CommandText = "SELECT * FROM [" + EscapeTableName(sTableName) + "]";
                cmd.Connection = conn;
                da.SelectCommand = cmd;
                conn.Open();
                da.Fill(table);
            }
            finally
            {
                conn.Close();
            }
            return table;
        }

        /// <summary>
        /// Keeps the connection and adapter in fields for UpdateDataTable and CloseConnection,
        /// which throw NullReferenceException unless this ran first. A second call closes the
        /// earlier connection before replacing both fields. GetUpdateCommand throws
        /// InvalidOperationException when the table returns no primary key or unique column, and
        /// the connection is then closed.
        /// </summary>
        public DataTable GetDataTableKeepOpen(string sTableName)
        {
            if (dbcConn != null)
                dbcConn.Close();
            dbcConn = Connection;
            DataTable dtTable = new DataTable();

            ddaAdapter = DataAdapter;

            DbCommand cmdSelect = Command;
            cmdSelect.CommandText = "SELECT * FROM [" + EscapeTableName(sTableName) + "]";
            cmdSelect.Connection = dbcConn;
            ddaAdapter.SelectCommand = cmdSelect;
            try
            {
                dbcConn.Open();
                ddaAdapter.Fill(dtTable);
                // CommandBuilder casts ddaAdapter, so it must be read after ddaAdapter is assigned
                // above. GetUpdateCommand builds its UPDATE statement from the select command that
                // has just been run.
                DbCommandBuilder cmdBuilder = CommandBuilder;
                ddaAdapter.UpdateCommand = cmdBuilder.GetUpdateCommand();
            }
            catch
            {
                // The exception is rethrown unchanged, and both fields still point at the closed
                // connection and its adapter.
                dbcConn.Close();
                throw;
            }
            return dtTable;
        }

        /// <summary>
        /// Sends the pending changes in table through the adapter kept by the last
        /// GetDataTableKeepOpen call, over the connection that call left open.
        /// </summary>
        public void UpdateDataTable(DataTable table)
        {
            ddaAdapter.Update(table);

        }

        /// <summary>
        /// Closes only the connection kept by GetDataTableKeepOpen; the adapter stays in its field.
        /// </summary>
        public void CloseConnection()
        {
            dbcConn.Close();
        }

        /// <summary>
        /// Runs the full SELECT but takes only the result's field names, in result order, and never
        /// calls Read. An empty table therefore still gives its column names.
        /// </summary>
        public List<string> GetColumnList(string sTableName)
        {
            List<string> lstColumn = new List<string>();
            System.Data.Common.DbConnection conn = Connection;

            try
            {
                DbCommand cmd = Command;
                cmd.CommandText = "SELECT * FROM [" + EscapeTableName(sTableName) + "]";
                cmd.Connection = conn;
                conn.Open();
                DbDataReader rs = cmd.ExecuteReader();

                for (int i = 0; i < rs.FieldCount; i++)
                {
                    lstColumn.Add(rs.GetName(i));
                }
            }
            finally
            {
                conn.Close();
            }
            return lstColumn;
        }

        /// <summary>
        /// Returns each distinct value of one column as text, in the order the reader yields them.
        /// A database null becomes an empty string through DBNull.ToString.
        /// </summary>
        public List<string> GetColumnData(string sTableName, string sColumnName)
        {
            List<string> lstColumn = new List<string>();
            DbConnection conn = Connection;
            try
            {
                DbCommand cmd = Command;
                cmd.CommandText = "SELECT DISTINCT " + sColumnName + " FROM [" + EscapeTableName(sTableName) + "]";
                cmd.Connection = conn;
                conn.Open();
                DbDataReader rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    lstColumn.Add(rs.GetValue(0).ToString());
                }
            }
            finally
            {
                conn.Close();
            }
            return lstColumn;
        }

        /// <summary>
        /// Returns with the connection still open; closing the reader closes it too.
        /// </summary>
        public DbDataReader GetDataReader(string sTableName)
        {
            DbConnection conn = Connection;
            DbCommand cmd = Command;
            cmd.CommandText = "SELECT * FROM [" + EscapeTableName(sTableName) + "]";
            cmd.Connection = conn;
            conn.Open();
            DbDataReader dr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
            return dr;
        }

        /// <summary>
        /// Static, so it needs no instance or connection. System DSN names come first, then user
        /// DSN names. A null system list is skipped. A failure while reading the user list is
        /// ignored and keeps the system names. Any other failure returns whatever was gathered,
        /// possibly an empty list.
        /// </summary>
        public static List<string> GetDSNList()
        {
            List<string> lstDSN = new List<string>();
            try
            {
                ODBCDSN[] sysDsnList = ODBCManager.GetSystemDSNList();
                if (sysDsnList != null)
                    for (int i = 0; i < sysDsnList.Length; i++)
                    {
                        lstDSN.Add(sysDsnList[i].GetDSNName());
                    }
                try
                {
                    ODBCDSN[] usrDsnList = ODBCManager.GetUserDSNList();
                    for (int i = 0; i < usrDsnList.Length; i++)
                    {
                        lstDSN.Add(usrDsnList[i].GetDSNName());
                    }
                }
                catch { }
            }
            catch (System.Exception)
            {
            }
            return lstDSN;
        }

        /// <summary>
        /// Doubles each closing bracket so the name stays inside the brackets the callers wrap
        /// around it. For example, a]b becomes a]]b, giving [a]]b]. Null becomes an empty string,
        /// giving [].
        /// </summary>
        private static string EscapeTableName(string sTableName)
        {
            if (sTableName == null)
                return string.Empty;
            return sTableName.Replace("]", "]]");
        }

        /// <summary>
        /// Access database files use OLE DB. A Custom string uses whichever provider opens it, with
        /// ODBC tried first. Any other connection type uses ODBC without a test. If the OLE DB
        /// attempt also throws, that exception leaves this method and the constructor after the
        /// finally block closes the failed connection object.
        /// </summary>
        private bool IsOleDb()
        {
            bool isOleDb = false;
            if (connectionType == EConnectionType.AccessDBFile)
                isOleDb = true;
            else
                if (connectionType == EConnectionType.Custom)
            {
                DbConnection testConn = null;
                try
                {


                    testConn = new OdbcConnection(sConnectionString);
                    testConn.Open();
                }
                catch
                {
                    testConn = new OleDbConnection(sConnectionString);
                    testConn.Open();
                    isOleDb = true;
                }
                finally
                {
                    if (testConn != null) testConn.Close();
                }
            }
            return isOleDb;
        }

        /// <summary>
        /// A new, unopened connection on every read, so each method owns and closes its own.
        /// m_isOleDb picks OleDbConnection or OdbcConnection.
        /// </summary>
        private DbConnection Connection
        {
            get
            {
                return m_isOleDb ? (DbConnection)(new OleDbConnection(sConnectionString)) : (DbConnection)(new System.Data.Odbc.OdbcConnection(sConnectionString));
            }
        }

        /// <summary>
        /// Built around ddaAdapter, so it is usable only after GetDataTableKeepOpen has set that
        /// field. The cast matches because the adapter came from DataAdapter under the same
        /// m_isOleDb.
        /// </summary>
        private DbCommandBuilder CommandBuilder
        {
            get
            {
                return m_isOleDb ? (DbCommandBuilder)(new System.Data.OleDb.OleDbCommandBuilder((System.Data.OleDb.OleDbDataAdapter)ddaAdapter)) : (DbCommandBuilder)(new System.Data.Odbc.OdbcCommandBuilder((System.Data.Odbc.OdbcDataAdapter)ddaAdapter));
            }
        }

        /// <summary>
        /// Like Connection, it returns a new provider-specific object on each read.
        /// </summary>
        private DbDataAdapter DataAdapter
        {
            get
            {
                return m_isOleDb ? (DbDataAdapter)(new System.Data.OleDb.OleDbDataAdapter()) : (DbDataAdapter)(new System.Data.Odbc.OdbcDataAdapter());
            }
        }

        private DbCommand Command
        {
            get
            {
                return m_isOleDb ? (DbCommand)(new System.Data.OleDb.OleDbCommand()) : (DbCommand)(new System.Data.Odbc.OdbcCommand());
            }
        }
    }
}
