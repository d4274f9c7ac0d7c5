using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OleDb;

using ODBCMngr;

using SimpleSend.BLL;


namespace SimpleSend.Utils
{
    public class ODBCHelper
    {
        private string sConnectionString;
        private EConnectionType connectionType;
        private bool m_isOleDb;

        private DbConnection dbcConn;
        private DbDataAdapter ddaAdapter;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sConnectionString">Connection string</param>
        /// <param name="connectionType">Type of connection</param>
        public ODBCHelper( string sConnectionString, EConnectionType connectionType )
        {
            this.sConnectionString = sConnectionString;
            this.connectionType = connectionType;
            m_isOleDb = IsOleDb();
        }

        /// <summary>
        /// Gets table list specific to data source
        /// </summary>
        public List<string> GetTableList()
        {
            List<string> list = new List<string>();
            DbConnection dbcConn = Connection;

            try
            {
                dbcConn.Open();

                DataRow[] drTables = null;
                DataTable dtSchemaTable = dbcConn.GetSchema( "Tables" );
                // For an Excel source the sheets do not carry TABLE or VIEW types, so every schema
                // row is taken.
                if( dbcConn.DataSource.ToUpper() == "EXCEL" )
                {
                    drTables = dtSchemaTable.Select( "", "TABLE_NAME", DataViewRowState.CurrentRows );
                }
                else
                {
                    drTables = dtSchemaTable.Select( "TABLE_TYPE='TABLE' or TABLE_TYPE='VIEW'", "TABLE_NAME", DataViewRowState.CurrentRows );
                }

                try
                {
                    DataRow[] drViews = null;
                    DataTable dtViewsSchemaTable = dbcConn.GetSchema( "Views" );
                    // For an .mdb source the views schema is not filtered by TABLE_TYPE, so every
                    // row is taken.
                    if( !dbcConn.DataSource.ToUpper().Contains( ".MDB" ) )
                    {
                        drViews = dtViewsSchemaTable.Select( "TABLE_TYPE='TABLE' or TABLE_TYPE='VIEW'", "TABLE_NAME", DataViewRowState.CurrentRows );
                    }
                    else
                    {
                        drViews = dtViewsSchemaTable.Select( "", "TABLE_NAME", DataViewRowState.CurrentRows );
                    }

                    // iterate through tables and views and build list
                    for( int i = 0; i < ( drTables.Length + drViews.Length ); i++ )
                    {
                        // A view the tables schema already listed is not added twice.
                        if( i >= drTables.Length )
                        {
                            if( !list.Contains( Convert.ToString( drViews[i - drTables.Length]["TABLE_NAME"] ) ) )
                                list.Add( Convert.ToString( drViews[i - drTables.Length]["TABLE_NAME"] ) );
                        }
                        else
                        {
                            list.Add( Convert.ToString( drTables[i]["TABLE_NAME"] ) );
                        }
                    }
                }
                catch
                {// dunno why, but sometimes the views don't show up
                    // iterate through tables and build list
                    for( int i = 0; i < ( drTables.Length ); i++ )
                    {
                        list.Add( Convert.ToString( drTables[i]["TABLE_NAME"] ) );
                    }
                }
            }
            finally
            {
                // Connection never returns null, so this check always passes; Close runs even if
                // Open threw.
                if( dbcConn != null )
                {
                    dbcConn.Close();
                }
            }

            return list;
        }

        /// <summary>
        /// Gets the datatable of the specified table
        /// </summary>
        /// <param name="sTableName">Table to retrieve</param>
        public DataTable GetDataTable( string sTableName )
        {
            DbConnection conn = Connection;

            DataTable dt = new DataTable();

            try
            {
                DbDataAdapter adapter = DataAdapter;
                DbCommand command = Command;

                command.CommandText = "SELECT * FROM [" + EscapeName( sTableName ) + "]";
                command.Connection = conn;

                adapter.SelectCommand = command;

                conn.Open();
                adapter.Fill( dt );
            }
            finally
            {
                conn.Close();
            }

            return dt;
        }

        /// <summary>
        /// Gets the datatable of the specified table
        /// </summary>
        /// <param name="sTableName">Table to retrieve</param>
        public DataTable GetDataTableKeepOpen( string sTableName )
        {
            // The connection and adapter are stored in fields and left open so UpdateFlagField and
            // UpdateDataTable can reuse them; CloseConnection must be called afterwards. A second
            // call closes the previous connection, and a failed read closes its own.
            if( dbcConn != null )
            {
                dbcConn.Close();
            }
            dbcConn = Connection;

            DataTable dt = new DataTable();

            ddaAdapter = DataAdapter;
            DbCommand command = Command;

            command.CommandText = "SELECT * FROM [" + EscapeName( sTableName ) + "]";
            command.Connection = dbcConn;

            ddaAdapter.SelectCommand = command;


            try
            {
                dbcConn.Open();
                ddaAdapter.Fill( dt );
            }
            catch
            {
                dbcConn.Close();
                throw;
            }

            try
            {
                // If no update command can be built the table is still returned, but a later
                // UpdateDataTable call on changed rows will fail; the sorted variant lets the same
                // failure throw here instead.
                DbCommandBuilder cmdBuilder = CommandBuilder;
                ddaAdapter.UpdateCommand = cmdBuilder.GetUpdateCommand();
            }
            catch( Exception )
            {
                // can't create an update command
            }

            return dt;
        }

        /// <summary>
        /// Gets the datatable of the specified table
        /// </summary>
        /// <param name="sTableName">Table to retrieve</param>
        public DataTable GetDataTableSortedKeepOpen( string sTableName, string sSortBy, bool needsUpdate )
        {
            if( dbcConn != null )
            {
                dbcConn.Close();
            }
            dbcConn = Connection;

            DataTable dt = new DataTable();

            ddaAdapter = DataAdapter;
            DbCommand command = Command;

            command.CommandText = "SELECT * FROM [" + EscapeName( sTableName ) + "] ORDER BY [" + EscapeName( sSortBy ) + "] DESC";
            command.Connection = dbcConn;

            ddaAdapter.SelectCommand = command;

            try
            {
                dbcConn.Open();
                ddaAdapter.Fill( dt );

                if( needsUpdate )
                {
                    DbCommandBuilder cmdBuilder = CommandBuilder;
                    ddaAdapter.UpdateCommand = cmdBuilder.GetUpdateCommand();
                }
            }
            catch
            {
                dbcConn.Close();
                throw;
            }

            return dt;
        }


        /// <summary>
        /// Updates the flag field value for a given record
        /// </summary>
        /// <param name="sTableName">Name of table</param>
        /// <param name="sFlagField">Name of the flag field</param>
        /// <param name="sValue">Value to set to</param>
        /// <param name="sIDField">Primary Key field</param>
        /// <param name="sIDValue">value of Primary Key of the record to update</param>
        public void UpdateFlagField( string sTableName, string sFlagField, string sValue, string sIDField, string sIDValue )
        {
            DbCommand command = Command;

            // Placeholders are positional "?" for both ODBC and OLE DB, so the two AddParameter
            // calls must stay in this order: flag value first, key value second.
            command.CommandText = "Update [" + EscapeName( sTableName ) + "] set [" + EscapeName( sFlagField ) + "] = ? where [" + EscapeName( sIDField ) + "] = ?";
            AddParameter( command, sValue );
            AddParameter( command, sIDValue );
            // Runs on the connection opened by a KeepOpen method; calling this before one of them
            // leaves the connection null and the execute fails.
            command.Connection = dbcConn;
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Updates a table
        /// </summary>
        /// <param name="table">Table to update</param>
        public void UpdateDataTable( DataTable table )
        {
            // Requires a prior KeepOpen call so the adapter exists and, for modified rows, has an
            // update command.
            ddaAdapter.Update( table );
        }


        /// <summary>
        /// Closes the connection to the database
        /// </summary>
        public void CloseConnection()
        {
            dbcConn.Close();
        }

        /// <summary>
        /// Gets the list of columns for the specified table
        /// </summary>
        public List<string> GetColumnList( string sTableName )
        {
            List<string> list = new List<string>();

            DbConnection conn = Connection;
            try
            {
                DbCommand command = Command;
                command.CommandText = "SELECT * FROM [" + EscapeName( sTableName ) + "]";
                command.Connection = conn;
                conn.Open();
                // Only the field names are read, so no rows are fetched; the reader is not closed
                // here and is dropped when the connection closes.
                DbDataReader reader = command.ExecuteReader();

                for( int i = 0; i < reader.FieldCount; i++ )
                {
                    list.Add( reader.GetName( i ) );
                }
            }
            finally
            {
                conn.Close();
            }
            return list;
        }

        /// <summary>
        /// Returns a list of strings representing one column of a table
        /// </summary>
        /// <param name="sTableName">table to retrieve column from</param>
        /// <param name="sColumnName">column name</param>
        public List<string> GetColumnData( string sTableName, string sColumnName )
        {
            List<string> listValues = new List<string>();

            DbConnection conn = Connection;
            try
            {
                DbCommand command = Command;
                command.CommandText = "SELECT DISTINCT [" + EscapeName( sColumnName ) + "] FROM [" + EscapeName( sTableName ) + "]";
                command.Connection = conn;

                conn.Open();
                DbDataReader reader = command.ExecuteReader();

                // for each record add the specified column to the list
                while( reader.Read() )
                {
                    // ToString on DBNull gives an empty string, so a NULL value appears as an
                    // empty entry in the list.
                    listValues.Add( reader.GetValue( 0 ).ToString() );
                }
            }
            finally
            {
                conn.Close();
            }

            return listValues;
        }

        /// <summary>
        /// Gets a datareader object for the specified table
        /// </summary>
        public DbDataReader GetDataReader( string sTableName )
        {
            // The connection stays open for as long as the reader is used; closing the reader
            // closes it too.
            DbConnection conn = Connection;
            DbCommand command = Command;

            command.CommandText = "SELECT * FROM [" + EscapeName( sTableName ) + "]";
            command.Connection = conn;
            conn.Open();
            DbDataReader reader = command.ExecuteReader( CommandBehavior.CloseConnection );

            return reader;
        }

        /// <summary>
        /// Returns a list of dsn's
        /// </summary>
        public static List<string> GetDSNList()
        {
            List<string> dsnList = new List<string>();
            try
            {
                // System DSNs come first, then user DSNs; a name defined in both appears twice.
                ODBCDSN[] sysList = ODBCManager.GetSystemDSNList();
                if( sysList != null )
                {
                    for( int i = 0; i < sysList.Length; i++ )
                    {
                        dsnList.Add( sysList[i].GetDSNName() );
                    }
                }

                try
                {
                    ODBCDSN[] userList = ODBCManager.GetUserDSNList();

                    for( int i = 0; i < userList.Length; i++ )
                    {
                        dsnList.Add( userList[i].GetDSNName() );
                    }
                }
                catch
                {// not important
                }
            }
            catch( Exception ex )
            {
                // Errors are reported through ExceptionProcessor and an empty or partial list is
                // still returned.
                ExceptionProcessor.Process( new ApplicationException( ex.Message, ex ) );
            }

            return dsnList;
        }

        /// <summary>
        /// Doubles every closing bracket so a name stays inside its [..] quoting; for example "a]b"
        /// becomes "a]]b". Null passes through unchanged.
        /// </summary>
        private static string EscapeName( string sName )
        {
            return sName == null ? sName : sName.Replace( "]", "]]" );
        }

        private static void AddParameter( DbCommand command, string sValue )
        {
            DbParameter parameter = command.CreateParameter();
            // A null value is sent as DBNull so the column is set to SQL NULL rather than the
            // parameter being left without a value.
            parameter.Value = (object)sValue ?? DBNull.Value;
            command.Parameters.Add( parameter );
        }

        /// <summary>
        /// Access files always use OLE DB and custom strings are probed; DSN types fall through to
        /// ODBC. The probe opens a real connection, so constructing this class can throw if neither
        /// provider accepts the string.
        /// </summary>
        private bool IsOleDb()
        {
            bool isOleDb = false;

            if( connectionType == EConnectionType.AccessDBFile )
            {
                isOleDb = true;
            }

            else if( connectionType == EConnectionType.Custom )
            {
                DbConnection conn = null;

                try
                {
                    conn = new OdbcConnection( sConnectionString );
                    conn.Open();
                }
                catch
                {
                    // Only reached when the ODBC open throws; if the OLE DB open also throws, the
                    // exception escapes the constructor.
                    conn = new OleDbConnection( sConnectionString );
                    conn.Open();
                    isOleDb = true;
                }
                finally
                {
                    if( conn != null )
                    {
                        conn.Close();
                    }
                }
            }
            return isOleDb;
        }

        /// <summary>
        /// Each read of this property creates a new, unopened connection, so callers own and must
        /// close what they get.
        /// </summary>
        private DbConnection Connection
        {
            get
            {
                if( m_isOleDb )
                {
                    return new OleDbConnection( sConnectionString );
                }
                else
                {
                    return new OdbcConnection( sConnectionString );
                }
            }
        }

        /// <summary>
        /// Casts the adapter stored in the field, so it must have been created by DataAdapter with
        /// the same m_isOleDb setting.
        /// </summary>
        private DbCommandBuilder CommandBuilder
        {
            get
            {
                if( m_isOleDb )
                {
                    return new OleDbCommandBuilder( (OleDbDataAdapter)ddaAdapter );
                }
                else
                {
                    return new OdbcCommandBuilder( (OdbcDataAdapter)ddaAdapter );
                }
            }
        }

        private DbDataAdapter DataAdapter
        {
            get
            {
                if( m_isOleDb )
                {
                    return new OleDbDataAdapter();
                }
                else
                {
                    return new OdbcDataAdapter();
                }
            }
        }

        private DbCommand Command
        {
            get
            {
                if( m_isOleDb )
                {
                    return new OleDbCommand();
                }
                else
                {
                    return new OdbcCommand();
                }
            }
        }
    }


    /// <summary>
    /// List of allowed connection types
    /// </summary>
    public enum EConnectionType
    {
        UserSystemDSN,
        FileDSN,
        AccessDBFile,
        Custom
    }
}
